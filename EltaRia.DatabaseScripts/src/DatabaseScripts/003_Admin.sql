-- Stored procedures of the practice settings and the admin lists. Each is a function named as the
-- procedure; its arguments are the parameters that the program sends, without the at sign. An update
-- whose caller holds the row timestamp (LastChanged) refuses a row that changed since it was read.

CREATE FUNCTION spschedule_practice_selectall() RETURNS SETOF schedule_practice LANGUAGE sql AS $$
  SELECT * FROM schedule_practice ORDER BY id;
$$;

CREATE FUNCTION spschedule_practice_insert(
  name varchar DEFAULT NULL, practicefilepath varchar DEFAULT NULL, casewareintegrated boolean DEFAULT false,
  casewarefilepath varchar DEFAULT NULL, casewareprefix varchar DEFAULT NULL, casewareapiuser varchar DEFAULT NULL,
  casewareapipassword varchar DEFAULT NULL, databaseversion varchar DEFAULT NULL,
  resourcestart int DEFAULT NULL, resourceend int DEFAULT NULL, resourcebreakstart int DEFAULT NULL, resourcebreakend int DEFAULT NULL,
  projectotherdate1 varchar DEFAULT NULL, projectotherdate2 varchar DEFAULT NULL, projectotherdate3 varchar DEFAULT NULL,
  projectotherdate4 varchar DEFAULT NULL, projectotherdate5 varchar DEFAULT NULL, projectotherdate6 varchar DEFAULT NULL,
  emailserver varchar DEFAULT NULL, publicholidaycolor int DEFAULT NULL, emaildefaultcc varchar DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_practice AS t (name, practicefilepath, casewareintegrated, casewarefilepath, casewareprefix,
    casewareapiuser, casewareapipassword, databaseversion, resourcestart, resourceend, resourcebreakstart,
    resourcebreakend, projectotherdate1, projectotherdate2, projectotherdate3, projectotherdate4,
    projectotherdate5, projectotherdate6, emailserver, publicholidaycolor, emaildefaultcc)
  VALUES (name, practicefilepath, casewareintegrated, casewarefilepath, casewareprefix,
    casewareapiuser, casewareapipassword, databaseversion, resourcestart, resourceend, resourcebreakstart,
    resourcebreakend, projectotherdate1, projectotherdate2, projectotherdate3, projectotherdate4,
    projectotherdate5, projectotherdate6, emailserver, publicholidaycolor, emaildefaultcc)
  RETURNING t.id, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_practice_update(id int, lastchanged bytea DEFAULT NULL,
  name varchar DEFAULT NULL, practicefilepath varchar DEFAULT NULL, casewareintegrated boolean DEFAULT false,
  casewarefilepath varchar DEFAULT NULL, casewareprefix varchar DEFAULT NULL, casewareapiuser varchar DEFAULT NULL,
  casewareapipassword varchar DEFAULT NULL, databaseversion varchar DEFAULT NULL,
  resourcestart int DEFAULT NULL, resourceend int DEFAULT NULL, resourcebreakstart int DEFAULT NULL, resourcebreakend int DEFAULT NULL,
  projectotherdate1 varchar DEFAULT NULL, projectotherdate2 varchar DEFAULT NULL, projectotherdate3 varchar DEFAULT NULL,
  projectotherdate4 varchar DEFAULT NULL, projectotherdate5 varchar DEFAULT NULL, projectotherdate6 varchar DEFAULT NULL,
  emailserver varchar DEFAULT NULL, publicholidaycolor int DEFAULT NULL, emaildefaultcc varchar DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_practice t SET name = name, practicefilepath = practicefilepath,
    casewareintegrated = casewareintegrated, casewarefilepath = casewarefilepath,
    casewareprefix = casewareprefix, casewareapiuser = casewareapiuser,
    casewareapipassword = casewareapipassword, databaseversion = databaseversion,
    resourcestart = resourcestart, resourceend = resourceend, resourcebreakstart = resourcebreakstart,
    resourcebreakend = resourcebreakend, projectotherdate1 = projectotherdate1,
    projectotherdate2 = projectotherdate2, projectotherdate3 = projectotherdate3,
    projectotherdate4 = projectotherdate4, projectotherdate5 = projectotherdate5,
    projectotherdate6 = projectotherdate6, emailserver = emailserver,
    publicholidaycolor = publicholidaycolor, emaildefaultcc = emaildefaultcc
  WHERE t.id = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The practice has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_yearend_selectall() RETURNS SETOF schedule_yearend LANGUAGE sql AS $$
  SELECT * FROM schedule_yearend ORDER BY yearendid;
$$;

-- Locations. Their readers keep no timestamp, so an update is not checked against one.
CREATE FUNCTION spschedule_location_selectall() RETURNS SETOF schedule_location LANGUAGE sql AS $$
  SELECT * FROM schedule_location ORDER BY locationdescription;
$$;

CREATE FUNCTION spschedule_location_insert(description varchar DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_location AS t (locationdescription) VALUES (description)
  RETURNING t.locationid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_location_update(id int, lastchanged bytea DEFAULT NULL, description varchar DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_location t SET locationdescription = description WHERE t.locationid = id
  RETURNING t.lastchanged INTO newlastchanged;
END $$;

CREATE FUNCTION spschedule_location_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_location WHERE locationid = id;
$$;

CREATE FUNCTION spschedule_invoicetype_selectall() RETURNS SETOF schedule_invoicetype LANGUAGE sql AS $$
  SELECT * FROM schedule_invoicetype ORDER BY invoicetypedescription;
$$;

CREATE FUNCTION spschedule_invoicetype_insert(description varchar DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_invoicetype AS t (invoicetypedescription) VALUES (description)
  RETURNING t.invoicetypeid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_invoicetype_update(id int, lastchanged bytea DEFAULT NULL, description varchar DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_invoicetype t SET invoicetypedescription = description
  WHERE t.invoicetypeid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The invoice type has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_invoicetype_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_invoicetype WHERE invoicetypeid = id;
$$;

CREATE FUNCTION spschedule_resourceposition_selectall() RETURNS SETOF schedule_resourceposition LANGUAGE sql AS $$
  SELECT * FROM schedule_resourceposition ORDER BY resourcepositiondescription;
$$;

CREATE FUNCTION spschedule_resourceposition_insert(description varchar DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_resourceposition AS t (resourcepositiondescription) VALUES (description)
  RETURNING t.resourcepositionid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_resourceposition_update(id int, lastchanged bytea DEFAULT NULL, description varchar DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_resourceposition t SET resourcepositiondescription = description
  WHERE t.resourcepositionid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The resource position has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_resourceposition_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_resourceposition WHERE resourcepositionid = id;
$$;

-- Project types (client schedulable) and leave types.
CREATE FUNCTION spschedule_jobtype_selectwithclient() RETURNS SETOF schedule_jobtype LANGUAGE sql AS $$
  SELECT * FROM schedule_jobtype WHERE clientschedulable ORDER BY jobtypedescription;
$$;

CREATE FUNCTION spschedule_jobtype_selectnoclient() RETURNS SETOF schedule_jobtype LANGUAGE sql AS $$
  SELECT * FROM schedule_jobtype WHERE NOT clientschedulable ORDER BY jobtypedescription;
$$;

CREATE FUNCTION spschedule_jobtype_insert(description varchar DEFAULT NULL, clientschedulable boolean DEFAULT true,
  timebarstyleindex int DEFAULT NULL, stylebarheight int DEFAULT NULL, stylefilltype int DEFAULT NULL,
  stylefont int DEFAULT NULL, stylestartimage int DEFAULT NULL, styleendimage int DEFAULT NULL,
  stylebackcolor int DEFAULT NULL, styleforecolor int DEFAULT NULL, stylebordercolor int DEFAULT NULL,
  stylegradcolorfrom int DEFAULT NULL, stylegradcolorto int DEFAULT NULL, stylemilestone boolean DEFAULT false,
  styleendfront boolean DEFAULT false, stylestartfront boolean DEFAULT false, stylevertoffset int DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_jobtype AS t (jobtypedescription, clientschedulable, timebarstyleindex, stylebarheight,
    stylefilltype, stylefont, stylestartimage, styleendimage, stylebackcolor, styleforecolor, stylebordercolor,
    stylegradcolorfrom, stylegradcolorto, stylemilestone, styleendfront, stylestartfront, stylevertoffset)
  VALUES (description, clientschedulable, timebarstyleindex, stylebarheight,
    stylefilltype, stylefont, stylestartimage, styleendimage, stylebackcolor, styleforecolor, stylebordercolor,
    stylegradcolorfrom, stylegradcolorto, stylemilestone, styleendfront, stylestartfront, stylevertoffset)
  RETURNING t.jobtypeid, t.lastchanged INTO newid, newlastchanged;
  UPDATE schedule_jobtype t SET timebarstyleid = t.jobtypeid WHERE t.jobtypeid = newid
  RETURNING t.lastchanged INTO newlastchanged;
END $$;

CREATE FUNCTION spschedule_jobtype_update(id int, lastchanged bytea DEFAULT NULL,
  description varchar DEFAULT NULL, clientschedulable boolean DEFAULT true,
  timebarstyleindex int DEFAULT NULL, stylebarheight int DEFAULT NULL, stylefilltype int DEFAULT NULL,
  stylefont int DEFAULT NULL, stylestartimage int DEFAULT NULL, styleendimage int DEFAULT NULL,
  stylebackcolor int DEFAULT NULL, styleforecolor int DEFAULT NULL, stylebordercolor int DEFAULT NULL,
  stylegradcolorfrom int DEFAULT NULL, stylegradcolorto int DEFAULT NULL, stylemilestone boolean DEFAULT false,
  styleendfront boolean DEFAULT false, stylestartfront boolean DEFAULT false, stylevertoffset int DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_jobtype t SET jobtypedescription = description, clientschedulable = clientschedulable,
    timebarstyleindex = timebarstyleindex, stylebarheight = stylebarheight, stylefilltype = stylefilltype,
    stylefont = stylefont, stylestartimage = stylestartimage, styleendimage = styleendimage,
    stylebackcolor = stylebackcolor, styleforecolor = styleforecolor, stylebordercolor = stylebordercolor,
    stylegradcolorfrom = stylegradcolorfrom, stylegradcolorto = stylegradcolorto,
    stylemilestone = stylemilestone, styleendfront = styleendfront, stylestartfront = stylestartfront,
    stylevertoffset = stylevertoffset
  WHERE t.jobtypeid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The type has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_jobtype_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_jobtype WHERE jobtypeid = id;
$$;

CREATE FUNCTION spschedule_jobstatus_selectall() RETURNS SETOF schedule_jobstatus LANGUAGE sql AS $$
  SELECT * FROM schedule_jobstatus ORDER BY jobstatusid;
$$;

CREATE FUNCTION spschedule_jobsubstatus_selectall() RETURNS SETOF schedule_jobsubstatus LANGUAGE sql AS $$
  SELECT * FROM schedule_jobsubstatus ORDER BY jobsubstatusid;
$$;

CREATE FUNCTION spschedule_jobsubstatus_insert(jobsubstatusdescription varchar DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_jobsubstatus AS t (jobsubstatusdescription) VALUES (jobsubstatusdescription)
  RETURNING t.jobsubstatusid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_jobsubstatus_update(id int, lastchanged bytea DEFAULT NULL,
  jobsubstatusdescription varchar DEFAULT NULL, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_jobsubstatus t SET jobsubstatusdescription = jobsubstatusdescription
  WHERE t.jobsubstatusid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The project sub status has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_jobsubstatus_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_jobsubstatus WHERE jobsubstatusid = id;
$$;

CREATE FUNCTION spschedule_jobmilestone_selectall() RETURNS SETOF schedule_jobmilestone LANGUAGE sql AS $$
  SELECT * FROM schedule_jobmilestone ORDER BY jobstatusid, milestoneorder, jobmilestoneid;
$$;

CREATE FUNCTION spschedule_jobmilestone_selectearliestbystatusid(statusid int) RETURNS SETOF schedule_jobmilestone LANGUAGE sql AS $$
  SELECT * FROM schedule_jobmilestone m WHERE m.jobstatusid = $1 ORDER BY m.milestoneorder, m.jobmilestoneid LIMIT 1;
$$;

CREATE FUNCTION spschedule_jobmilestone_selectlatestbystatusid(statusid int) RETURNS SETOF schedule_jobmilestone LANGUAGE sql AS $$
  SELECT * FROM schedule_jobmilestone m WHERE m.jobstatusid = $1 ORDER BY m.milestoneorder DESC, m.jobmilestoneid DESC LIMIT 1;
$$;

CREATE FUNCTION spschedule_jobmilestone_insert(description varchar DEFAULT NULL, jobstatusid int DEFAULT NULL,
  milestoneorder int DEFAULT NULL, timebarfillstyle int DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_jobmilestone AS t (jobmilestonedescription, jobstatusid, milestoneorder, timebarfillstyle)
  VALUES (description, jobstatusid, milestoneorder, timebarfillstyle)
  RETURNING t.jobmilestoneid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_jobmilestone_update(id int, lastchanged bytea DEFAULT NULL,
  description varchar DEFAULT NULL, jobstatusid int DEFAULT NULL, milestoneorder int DEFAULT NULL,
  timebarfillstyle int DEFAULT NULL, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_jobmilestone t SET jobmilestonedescription = description, jobstatusid = jobstatusid,
    milestoneorder = milestoneorder, timebarfillstyle = timebarfillstyle
  WHERE t.jobmilestoneid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The project milestone has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_jobmilestone_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_jobmilestone WHERE jobmilestoneid = id;
$$;

CREATE FUNCTION spschedule_publicholiday_selectall() RETURNS SETOF schedule_publicholiday LANGUAGE sql AS $$
  SELECT * FROM schedule_publicholiday ORDER BY startdate;
$$;

CREATE FUNCTION spschedule_publicholiday_insert(description varchar DEFAULT NULL, startdate timestamp DEFAULT NULL,
  recurring boolean DEFAULT false, OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_publicholiday AS t (publicholidaydescription, startdate, recurring)
  VALUES (description, startdate, recurring)
  RETURNING t.publicholidayid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_publicholiday_update(id int, lastchanged bytea DEFAULT NULL,
  description varchar DEFAULT NULL, startdate timestamp DEFAULT NULL, recurring boolean DEFAULT false,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_publicholiday t SET publicholidaydescription = description, startdate = startdate,
    recurring = recurring
  WHERE t.publicholidayid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The public holiday has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_publicholiday_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_publicholiday WHERE publicholidayid = id;
$$;

CREATE FUNCTION spschedule_emailtemplategroup_selectall() RETURNS SETOF schedule_emailtemplategroup LANGUAGE sql AS $$
  SELECT * FROM schedule_emailtemplategroup ORDER BY emailtemplategroupid;
$$;

CREATE FUNCTION spschedule_emailtemplate_selectall() RETURNS SETOF schedule_emailtemplate LANGUAGE sql AS $$
  SELECT * FROM schedule_emailtemplate ORDER BY emailtemplatedescription;
$$;

CREATE FUNCTION spschedule_emailtemplate_selectbyid(id int) RETURNS SETOF schedule_emailtemplate LANGUAGE sql AS $$
  SELECT * FROM schedule_emailtemplate e WHERE e.emailtemplateid = $1;
$$;

CREATE FUNCTION spschedule_emailtemplate_insert(emailtemplatedescription varchar DEFAULT NULL,
  emailtemplatefrom varchar DEFAULT NULL, emailtemplatesubject varchar DEFAULT NULL, emailtemplatebody text DEFAULT NULL,
  emailtemplateformat varchar DEFAULT NULL, emailtemplategroupid int DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_emailtemplate AS t (emailtemplatedescription, emailtemplatefrom, emailtemplatesubject,
    emailtemplatebody, emailtemplateformat, emailtemplategroupid)
  VALUES (emailtemplatedescription, emailtemplatefrom, emailtemplatesubject,
    emailtemplatebody, emailtemplateformat, emailtemplategroupid)
  RETURNING t.emailtemplateid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_emailtemplate_update(id int, lastchanged bytea DEFAULT NULL,
  emailtemplatedescription varchar DEFAULT NULL, emailtemplatefrom varchar DEFAULT NULL,
  emailtemplatesubject varchar DEFAULT NULL, emailtemplatebody text DEFAULT NULL,
  emailtemplateformat varchar DEFAULT NULL, emailtemplategroupid int DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_emailtemplate t SET emailtemplatedescription = emailtemplatedescription,
    emailtemplatefrom = emailtemplatefrom, emailtemplatesubject = emailtemplatesubject,
    emailtemplatebody = emailtemplatebody, emailtemplateformat = emailtemplateformat,
    emailtemplategroupid = emailtemplategroupid
  WHERE t.emailtemplateid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The e-mail template has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_emailtemplate_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_emailtemplate WHERE emailtemplateid = id;
$$;

-- The number of templates with the given description.
CREATE FUNCTION existsemailtemplate(id varchar) RETURNS TABLE (count int) LANGUAGE sql AS $$
  SELECT count(*)::int FROM schedule_emailtemplate e WHERE e.emailtemplatedescription = $1;
$$;

CREATE FUNCTION spschedule_csvmapping_selectall() RETURNS SETOF schedule_csvmapping LANGUAGE sql AS $$
  SELECT * FROM schedule_csvmapping ORDER BY destinationtable, mappingid;
$$;

CREATE FUNCTION spschedule_csvmapping_insert(destinationtable varchar DEFAULT NULL, systemfield varchar DEFAULT NULL,
  csvfield varchar DEFAULT NULL, OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_csvmapping AS t (destinationtable, systemfield, csvfield)
  VALUES (destinationtable, systemfield, csvfield)
  RETURNING t.mappingid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_csvmapping_update(id int, lastchanged bytea DEFAULT NULL,
  destinationtable varchar DEFAULT NULL, systemfield varchar DEFAULT NULL, csvfield varchar DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_csvmapping t SET destinationtable = destinationtable, systemfield = systemfield,
    csvfield = csvfield
  WHERE t.mappingid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The mapping has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_csvmapping_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_csvmapping WHERE mappingid = id;
$$;

INSERT INTO _schemaversion (majorversion, minorversion, pointversion, scriptname) VALUES ('1', '0', '0', '003_Admin.sql');
