/*
 * Checks with xUnit the rules the setup code relies on: version labels sort in upgrade order, a
 * script location may name a folder or a file, Oracle versions shorten by part count, and the ini
 * encoding round-trips.
 */
using System;
using System.IO;
using VALVIVEX.VALVIVEXVision;
using VALVIVEX.VALVIVEXVision.SetupUtils;
using Xunit;
using static PVDBUtility.Tests.Harness;

namespace PVDBUtility.Tests
{
    /// <summary>The rules the jobs rest on: version order, script paths, Oracle versions, the ini encoding.</summary>
    public class RuleTests
    {
        [Fact]
        public void VersionLabelsOrderAsTheUpgradeScriptsMeanThem()
        {
            // Each label must compute strictly lower than the next, so a lettered label like 4.0B
            // sits between 4.0 and 4.1, and 4.0B.363 follows it.
            string[] ordered = { "4.0", "4.0B", "4.0B.363", "4.1", "4.6.11226", "4.6.12001", "5.0.100" };
            for (int i = 1; i < ordered.Length; i++)
            {
                Assert.True(Utilities.CalcVersionValue(ordered[i - 1]) < Utilities.CalcVersionValue(ordered[i]), ordered[i - 1] + " < " + ordered[i]);
            }
        }

        [Fact]
        public void ScriptDirTakesAFolderOrAScriptFileAndCopiesKeepIt()
        {
            string folder = Folder("uninstall.inf", "");
            SetupParams parms = new SetupParams { scriptDir = folder };
            // Given only a folder, the expected script file is dbscript.inf inside it.
            Assert.Equal(Path.Combine(folder, "dbscript.inf"), parms.GetFullPathOfScriptFile());

            // Setting a file path stores its folder, yet the copy made from it still resolves to
            // that named file.
            parms.scriptDir = Path.Combine(folder, "uninstall.inf");
            Assert.Equal(folder, parms.scriptDir);
            Assert.Equal(Path.Combine(folder, "uninstall.inf"), new SetupParams(parms).GetFullPathOfScriptFile());
        }

        [Fact]
        public void GetOracleVersionTakesTheFirstParts()
        {
            SetupParams parms = new SetupParams { oracleFullVersion = "19.0.0.0.0" };
            // Each count keeps that many leading dot-separated parts of the full version.
            Assert.Equal("19", parms.GetOracleVersion(1));
            Assert.Equal("19.0", parms.GetOracleVersion(2));
            Assert.Equal("19.0.0.0", parms.GetOracleVersion(4));
        }

        [Fact]
        public void PvisionIniEncodingRoundTripsAndRefusesOtherText()
        {
            string encoded = LegacyVisionCrypto.Encrypt("Pässord 1");
            Assert.Matches("^[0-9A-F]+$", encoded);
            Assert.Equal("Pässord 1", LegacyVisionCrypto.Decrypt(encoded));
            // ZZ holds non-hex digits and ABC an odd digit count; both must be rejected with
            // FormatException.
            Assert.Throws<FormatException>(() => LegacyVisionCrypto.Decrypt("ZZ"));
            Assert.Throws<FormatException>(() => LegacyVisionCrypto.Decrypt("ABC"));
        }
    }
}
