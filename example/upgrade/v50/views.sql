CREATE OR REPLACE VIEW v_sys_info AS SELECT si_section, si_entry, si_value FROM sys_info;
