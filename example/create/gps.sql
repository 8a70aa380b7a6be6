CREATE TABLE sys_info(si_id NUMBER PRIMARY KEY, si_section VARCHAR2(64), si_entry VARCHAR2(64), si_subentry VARCHAR2(64), si_value VARCHAR2(255));
