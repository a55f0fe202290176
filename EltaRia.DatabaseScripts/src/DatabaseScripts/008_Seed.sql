-- The rows without which a new practice cannot be used: the project statuses and their default
-- milestones (ProjectStatus and DefaultProjectMilestone in the program), the year ends, the e-mail
-- template groups (resource and client templates), the security functions that the program checks,
-- an Administrator role holding all of them, and the first user: admin, password admin (stored
-- encrypted as the program stores user passwords).

INSERT INTO schedule_jobstatus (jobstatusid, jobstatusdescription) VALUES
  (1, 'Unscheduled'), (2, 'Scheduled'), (3, 'Completed');

-- The new table numbers these 1, 2 and 3.
INSERT INTO schedule_jobmilestone (jobmilestonedescription, jobstatusid, milestoneorder, timebarfillstyle) VALUES
  ('Unscheduled', 1, 1, 0), ('Scheduled', 2, 1, 0), ('Completed', 3, 1, 0);

INSERT INTO schedule_yearend (yearendid, yearenddescription) VALUES
  (1, 'January'), (2, 'February'), (3, 'March'), (4, 'April'), (5, 'May'), (6, 'June'), (7, 'July'),
  (8, 'August'), (9, 'September'), (10, 'October'), (11, 'November'), (12, 'December');

INSERT INTO schedule_emailtemplategroup (emailtemplategroupid, emailtemplategroupdescription) VALUES
  (1, 'Resource'), (2, 'Client');

INSERT INTO schedule_function (functiondescription) VALUES
  ('View Security Roles'),
  ('Add Security Roles'),
  ('Edit Security Roles'),
  ('Delete Security Roles'),
  ('View Security Users'),
  ('Add Security Users'),
  ('Edit Security Users'),
  ('Delete Security Users'),
  ('View Client Groups'),
  ('Add Client Groups'),
  ('Edit Client Groups'),
  ('Delete Client Groups'),
  ('View Invoice Types'),
  ('Add Invoice Types'),
  ('Edit Invoice Types'),
  ('Delete Invoice Types'),
  ('View Leave Types'),
  ('Add Leave Types'),
  ('Edit Leave Types'),
  ('Delete Leave Types'),
  ('View Locations'),
  ('Add Locations'),
  ('Edit Locations'),
  ('Delete Locations'),
  ('View Project Types'),
  ('Add Project Types'),
  ('Edit Project Types'),
  ('Delete Project Types'),
  ('View Project Milestones'),
  ('Add Project Milestones'),
  ('Edit Project Milestones'),
  ('Delete Project Milestones'),
  ('View Project Sub Statuses'),
  ('Add Project Sub Statuses'),
  ('Edit Project Sub Statuses'),
  ('Delete Project Sub Statuses'),
  ('View Public Holidays'),
  ('Add Public Holidays'),
  ('Edit Public Holidays'),
  ('Delete Public Holidays'),
  ('View Resource Positions'),
  ('Add Resource Positions'),
  ('Edit Resource Positions'),
  ('Delete Resource Positions'),
  ('View Email Templates'),
  ('Add Email Templates'),
  ('Edit Email Templates'),
  ('Delete Email Templates'),
  ('View Clients'),
  ('Add Clients'),
  ('Edit Clients'),
  ('Delete Clients'),
  ('View Resources'),
  ('Add Resources'),
  ('Edit Resources'),
  ('Delete Resources'),
  ('View Projects'),
  ('Add Projects'),
  ('Edit Projects'),
  ('Delete Projects'),
  ('Import Data');

INSERT INTO schedule_role (roledescription, roleshortname) VALUES ('Administrator', 'Admin');
INSERT INTO schedule_rolefunction (roleid, functionid)
  SELECT r.roleid, f.functionid FROM schedule_role r CROSS JOIN schedule_function f;

INSERT INTO schedule_user (username, password) VALUES ('admin', 'qRDFDtaBuzEF0bc//8+YkA==');
INSERT INTO schedule_userrole (userid, roleid) SELECT u.userid, r.roleid FROM schedule_user u CROSS JOIN schedule_role r;

INSERT INTO _schemaversion (majorversion, minorversion, pointversion, scriptname) VALUES ('1', '0', '0', '008_Seed.sql');
