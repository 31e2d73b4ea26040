-- Stand-in for the Oracle XE database that ITDB monitors, built on PostgreSQL by stubs/oracle-xe.sh.
-- Runs in database XE as the bootstrap superuser system (the monitor's login).
CREATE ROLE scott LOGIN PASSWORD 'tiger';
CREATE ROLE hr LOGIN PASSWORD 'hr';

-- The statements executing now, joined on sql_address = address as Oracle's views are.
CREATE VIEW v$session AS
  SELECT pid AS sql_address, usename::text AS username
  FROM pg_stat_activity WHERE backend_type = 'client backend';

-- Oracle's command type numbers: 2 insert, 3 select, 6 update, 7 delete.
CREATE VIEW v$sql AS
  SELECT pid AS address, query::text AS sql_text,
         CASE lower(substring(query FROM '^\s*(\w+)'))
           WHEN 'insert' THEN 2 WHEN 'select' THEN 3 WHEN 'update' THEN 6 WHEN 'delete' THEN 7
           ELSE 0 END AS command_type,
         CASE WHEN state = 'active' THEN 1 ELSE 0 END AS users_executing
  FROM pg_stat_activity WHERE backend_type = 'client backend';

CREATE VIEW all_users AS
  SELECT rolname::text AS username FROM pg_roles WHERE rolcanlogin ORDER BY rolname;
GRANT SELECT ON all_users TO PUBLIC;

CREATE TABLE dept (deptno int PRIMARY KEY, dname text, loc text);
CREATE TABLE emp (empno int PRIMARY KEY, ename text, job text, sal numeric, deptno int REFERENCES dept);
INSERT INTO dept VALUES (10, 'ACCOUNTING', 'NEW YORK'), (20, 'RESEARCH', 'DALLAS');
INSERT INTO emp VALUES (7782, 'CLARK', 'MANAGER', 2450, 10), (7369, 'SMITH', 'CLERK', 800, 20);
GRANT SELECT, INSERT, UPDATE, DELETE ON emp, dept TO scott, hr;
