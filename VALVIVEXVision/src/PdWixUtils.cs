using Microsoft.Deployment.WindowsInstaller;

namespace Teltevo.TeltevoVision.PdWixUtils
{
    // Callbacks through which Database and Tools report status, progress and tool output.
    public delegate void StatusTextCallback(string text);
    public delegate ActionResult ProgressCallback(string progressString, bool finished);
    public delegate ActionResult InitProgressCallback(string actionName, string progressString, int tickIncrement, int totalTicks);

    // The main window's Invoke targets, each with the signature of the method it wraps.
    public delegate ActionResult appendProcessOutputToListboxCallback(string text, bool finished);
    public delegate ActionResult progressCallback(string progressString, bool finished);
    public delegate ActionResult initProgressCallbackCallback(string actionName, string progressString, int tickIncrement, int totalTicks);
    public delegate void clearListboxCallback();
    public delegate string GetServiceNameCallback();
    public delegate void setCurrentVersionTextboxCallback(string text, bool b);
    public delegate void setNlsLangTextboxCallback(string text, bool b);
}
