ALTER TABLE sys_info ADD (si_changed DATE);
