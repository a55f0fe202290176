-- Stored procedures of projects (jobs of a client schedulable type) with their assignments, logs,
-- invoices and history, and of leave (jobs of a leave type).

CREATE FUNCTION spschedule_job_selectall() RETURNS SETOF v_job LANGUAGE sql AS $$
  SELECT * FROM v_job WHERE clientschedulable ORDER BY jobdescription;
$$;

-- The project, then its assigned resources, logs, invoices and history.
CREATE FUNCTION spschedule_job_selectbyid(id int, OUT job refcursor, OUT resources refcursor, OUT logs refcursor,
  OUT invoices refcursor, OUT history refcursor) LANGUAGE plpgsql AS $$
BEGIN
  OPEN job FOR SELECT * FROM v_job j WHERE j.jobid = spschedule_job_selectbyid.id;
  OPEN resources FOR SELECT * FROM v_time_resource t WHERE t.jobid = spschedule_job_selectbyid.id
    ORDER BY t.schedulestartdate;
  OPEN logs FOR SELECT * FROM schedule_joblog g WHERE g.jobid = spschedule_job_selectbyid.id ORDER BY g.joblogdate;
  OPEN invoices FOR SELECT * FROM schedule_invoice i WHERE i.jobid = spschedule_job_selectbyid.id ORDER BY i.invoicedate;
  OPEN history FOR SELECT * FROM schedule_jobhistory h WHERE h.jobid = spschedule_job_selectbyid.id
    ORDER BY h.jobhistorydate, h.jobhistoryid;
END $$;

CREATE FUNCTION spschedule_job_insert(
  jobdescription varchar DEFAULT NULL, startdate timestamp DEFAULT NULL, enddate timestamp DEFAULT NULL,
  actualstartdate timestamp DEFAULT NULL, actualenddate timestamp DEFAULT NULL,
  completedate timestamp DEFAULT NULL, budgethours numeric DEFAULT NULL,
  budgetamount numeric DEFAULT NULL, priorhours numeric DEFAULT NULL, prioramount numeric DEFAULT NULL,
  contactfirstname varchar DEFAULT NULL, contactlastname varchar DEFAULT NULL,
  contactphone varchar DEFAULT NULL, contactfax varchar DEFAULT NULL, contactemail varchar DEFAULT NULL,
  contactmobile varchar DEFAULT NULL, contactnotes text DEFAULT NULL, clientid int DEFAULT NULL,
  inchargeid int DEFAULT NULL, jobtypeid int DEFAULT NULL, joblocation int DEFAULT NULL,
  statusid int DEFAULT NULL, milestoneid int DEFAULT NULL, milestonestartdate timestamp DEFAULT NULL,
  milestoneduedate timestamp DEFAULT NULL, createdby varchar DEFAULT NULL,
  createddate timestamp DEFAULT NULL, modifiedby varchar DEFAULT NULL,
  modifieddate timestamp DEFAULT NULL, reportingdate timestamp DEFAULT NULL,
  inventorycountdate timestamp DEFAULT NULL, debtorscircdate timestamp DEFAULT NULL,
  fiscalyeardate timestamp DEFAULT NULL, otherdate1 timestamp DEFAULT NULL,
  otherdate2 timestamp DEFAULT NULL, otherdate3 timestamp DEFAULT NULL,
  otherdate4 timestamp DEFAULT NULL, otherdate5 timestamp DEFAULT NULL,
  otherdate6 timestamp DEFAULT NULL, complete boolean DEFAULT false,
  engagementpartnerid int DEFAULT NULL, scheduledby varchar DEFAULT NULL,
  scheduledon timestamp DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_job AS t (jobdescription, startdate, enddate, actualstartdate, actualenddate, completedate, budgethours,
    budgetamount, priorhours, prioramount, contactfirstname, contactlastname, contactphone, contactfax,
    contactemail, contactmobile, contactnotes, clientid, inchargeid, jobtypeid, joblocationid, statusid,
    milestoneid, milestonestartdate, milestoneduedate, createdby, createddate, modifiedby, modifieddate,
    reportingdate, inventorycountdate, debtorscircdate, fiscalyeardate, otherdate1, otherdate2, otherdate3,
    otherdate4, otherdate5, otherdate6, complete, engagementpartnerid, scheduledby, scheduledon)
  VALUES (jobdescription, startdate, enddate, actualstartdate, actualenddate, completedate, budgethours,
    budgetamount, priorhours, prioramount, contactfirstname, contactlastname, contactphone, contactfax,
    contactemail, contactmobile, contactnotes, clientid, inchargeid, jobtypeid, joblocation, statusid,
    milestoneid, milestonestartdate, milestoneduedate, createdby, createddate, modifiedby, modifieddate,
    reportingdate, inventorycountdate, debtorscircdate, fiscalyeardate, otherdate1, otherdate2, otherdate3,
    otherdate4, otherdate5, otherdate6, complete, engagementpartnerid, scheduledby, scheduledon)
  RETURNING t.jobid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_job_update(id int, lastchanged bytea DEFAULT NULL,
  jobdescription varchar DEFAULT NULL, startdate timestamp DEFAULT NULL, enddate timestamp DEFAULT NULL,
  actualstartdate timestamp DEFAULT NULL, actualenddate timestamp DEFAULT NULL,
  completedate timestamp DEFAULT NULL, budgethours numeric DEFAULT NULL,
  budgetamount numeric DEFAULT NULL, priorhours numeric DEFAULT NULL, prioramount numeric DEFAULT NULL,
  contactfirstname varchar DEFAULT NULL, contactlastname varchar DEFAULT NULL,
  contactphone varchar DEFAULT NULL, contactfax varchar DEFAULT NULL, contactemail varchar DEFAULT NULL,
  contactmobile varchar DEFAULT NULL, contactnotes text DEFAULT NULL, clientid int DEFAULT NULL,
  inchargeid int DEFAULT NULL, jobtypeid int DEFAULT NULL, joblocation int DEFAULT NULL,
  statusid int DEFAULT NULL, milestoneid int DEFAULT NULL, milestonestartdate timestamp DEFAULT NULL,
  milestoneduedate timestamp DEFAULT NULL, createdby varchar DEFAULT NULL,
  createddate timestamp DEFAULT NULL, modifiedby varchar DEFAULT NULL,
  modifieddate timestamp DEFAULT NULL, reportingdate timestamp DEFAULT NULL,
  inventorycountdate timestamp DEFAULT NULL, debtorscircdate timestamp DEFAULT NULL,
  fiscalyeardate timestamp DEFAULT NULL, otherdate1 timestamp DEFAULT NULL,
  otherdate2 timestamp DEFAULT NULL, otherdate3 timestamp DEFAULT NULL,
  otherdate4 timestamp DEFAULT NULL, otherdate5 timestamp DEFAULT NULL,
  otherdate6 timestamp DEFAULT NULL, complete boolean DEFAULT false,
  engagementpartnerid int DEFAULT NULL, scheduledby varchar DEFAULT NULL,
  scheduledon timestamp DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_job t SET jobdescription = jobdescription, startdate = startdate, enddate = enddate,
    actualstartdate = actualstartdate, actualenddate = actualenddate, completedate = completedate,
    budgethours = budgethours, budgetamount = budgetamount, priorhours = priorhours,
    prioramount = prioramount, contactfirstname = contactfirstname, contactlastname = contactlastname,
    contactphone = contactphone, contactfax = contactfax, contactemail = contactemail,
    contactmobile = contactmobile, contactnotes = contactnotes, clientid = clientid,
    inchargeid = inchargeid, jobtypeid = jobtypeid, joblocationid = joblocation, statusid = statusid,
    milestoneid = milestoneid, milestonestartdate = milestonestartdate,
    milestoneduedate = milestoneduedate, createdby = createdby, createddate = createddate,
    modifiedby = modifiedby, modifieddate = modifieddate, reportingdate = reportingdate,
    inventorycountdate = inventorycountdate, debtorscircdate = debtorscircdate,
    fiscalyeardate = fiscalyeardate, otherdate1 = otherdate1, otherdate2 = otherdate2,
    otherdate3 = otherdate3, otherdate4 = otherdate4, otherdate5 = otherdate5, otherdate6 = otherdate6,
    complete = complete, engagementpartnerid = engagementpartnerid, scheduledby = scheduledby,
    scheduledon = scheduledon
  WHERE t.jobid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The project has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_job_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_job WHERE jobid = id;
$$;

-- The number of jobs with the given id.
CREATE FUNCTION existsproject(id int) RETURNS TABLE (count int) LANGUAGE sql AS $$
  SELECT count(*)::int FROM schedule_job j WHERE j.jobid = $1;
$$;

-- Assignments. Their readers keep no timestamp, so an update is not checked against one.

CREATE FUNCTION spschedule_time_insert(
  jobid int DEFAULT NULL, resourceid int DEFAULT NULL, taskid int DEFAULT NULL,
  schedulestartdate timestamp DEFAULT NULL, scheduleenddate timestamp DEFAULT NULL,
  workinghours numeric DEFAULT NULL, workingvalue numeric DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_time AS t (jobid, resourceid, taskid, schedulestartdate, scheduleenddate, workinghours, workingvalue)
  VALUES (jobid, resourceid, taskid, schedulestartdate, scheduleenddate, workinghours, workingvalue)
  RETURNING t.timeid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_time_update(id int, lastchanged bytea DEFAULT NULL,
  jobid int DEFAULT NULL, resourceid int DEFAULT NULL, taskid int DEFAULT NULL,
  schedulestartdate timestamp DEFAULT NULL, scheduleenddate timestamp DEFAULT NULL,
  workinghours numeric DEFAULT NULL, workingvalue numeric DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_time t SET jobid = jobid, resourceid = resourceid, taskid = taskid, schedulestartdate = schedulestartdate,
    scheduleenddate = scheduleenddate, workinghours = workinghours, workingvalue = workingvalue
  WHERE t.timeid = id
  RETURNING t.lastchanged INTO newlastchanged;
END $$;

CREATE FUNCTION spschedule_time_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_time WHERE timeid = id;
$$;

CREATE FUNCTION spschedule_joblog_insert(
  jobid int DEFAULT NULL, resourceid int DEFAULT NULL, jobmilestoneid int DEFAULT NULL,
  joblogdate timestamp DEFAULT NULL, comments text DEFAULT NULL, completetime int DEFAULT NULL,
  username varchar DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_joblog AS t (jobid, resourceid, jobmilestoneid, joblogdate, comments, completetime, username)
  VALUES (jobid, resourceid, jobmilestoneid, joblogdate, comments, completetime, username)
  RETURNING t.joblogid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_joblog_update(id int, lastchanged bytea DEFAULT NULL,
  jobid int DEFAULT NULL, resourceid int DEFAULT NULL, jobmilestoneid int DEFAULT NULL,
  joblogdate timestamp DEFAULT NULL, comments text DEFAULT NULL, completetime int DEFAULT NULL,
  username varchar DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_joblog t SET jobid = jobid, resourceid = resourceid, jobmilestoneid = jobmilestoneid, joblogdate = joblogdate,
    comments = comments, completetime = completetime, username = username
  WHERE t.joblogid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The project log has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_joblog_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_joblog WHERE joblogid = id;
$$;

CREATE FUNCTION spschedule_invoice_insert(
  jobid int DEFAULT NULL, invoicetypeid int DEFAULT NULL, invoicedate timestamp DEFAULT NULL,
  invoicenumber varchar DEFAULT NULL, invoiceamount numeric DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_invoice AS t (jobid, invoicetypeid, invoicedate, invoicenumber, invoiceamount)
  VALUES (jobid, invoicetypeid, invoicedate, invoicenumber, invoiceamount)
  RETURNING t.invoiceid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_invoice_update(id int, lastchanged bytea DEFAULT NULL,
  jobid int DEFAULT NULL, invoicetypeid int DEFAULT NULL, invoicedate timestamp DEFAULT NULL,
  invoicenumber varchar DEFAULT NULL, invoiceamount numeric DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_invoice t SET jobid = jobid, invoicetypeid = invoicetypeid, invoicedate = invoicedate, invoicenumber = invoicenumber,
    invoiceamount = invoiceamount
  WHERE t.invoiceid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The invoice has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_invoice_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_invoice WHERE invoiceid = id;
$$;

CREATE FUNCTION spschedule_jobhistory_insert(
  jobid int DEFAULT NULL, jobdescription varchar DEFAULT NULL, jobtypeid int DEFAULT NULL,
  milestoneid int DEFAULT NULL, milestonestartdate timestamp DEFAULT NULL,
  milestoneduedate timestamp DEFAULT NULL, statusid int DEFAULT NULL, complete boolean DEFAULT false,
  completedate timestamp DEFAULT NULL, modifiedby varchar DEFAULT NULL,
  jobhistorydate timestamp DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_jobhistory AS t (jobid, jobdescription, jobtypeid, milestoneid, milestonestartdate, milestoneduedate, statusid,
    complete, completedate, modifiedby, jobhistorydate)
  VALUES (jobid, jobdescription, jobtypeid, milestoneid, milestonestartdate, milestoneduedate, statusid,
    complete, completedate, modifiedby, jobhistorydate)
  RETURNING t.jobhistoryid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_jobhistory_update(id int, lastchanged bytea DEFAULT NULL,
  jobid int DEFAULT NULL, jobdescription varchar DEFAULT NULL, jobtypeid int DEFAULT NULL,
  milestoneid int DEFAULT NULL, milestonestartdate timestamp DEFAULT NULL,
  milestoneduedate timestamp DEFAULT NULL, statusid int DEFAULT NULL, complete boolean DEFAULT false,
  completedate timestamp DEFAULT NULL, modifiedby varchar DEFAULT NULL,
  jobhistorydate timestamp DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_jobhistory t SET jobid = jobid, jobdescription = jobdescription, jobtypeid = jobtypeid, milestoneid = milestoneid,
    milestonestartdate = milestonestartdate, milestoneduedate = milestoneduedate, statusid = statusid,
    complete = complete, completedate = completedate, modifiedby = modifiedby,
    jobhistorydate = jobhistorydate
  WHERE t.jobhistoryid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The project history has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_jobhistory_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_jobhistory WHERE jobhistoryid = id;
$$;

CREATE FUNCTION spschedule_leave_selectall() RETURNS SETOF v_job LANGUAGE sql AS $$
  SELECT * FROM v_job WHERE NOT clientschedulable ORDER BY jobdescription;
$$;

-- The leave, then the resources on it.
CREATE FUNCTION spschedule_leave_selectbyid(id int, OUT leave refcursor, OUT resources refcursor) LANGUAGE plpgsql AS $$
BEGIN
  OPEN leave FOR SELECT * FROM v_job j WHERE j.jobid = spschedule_leave_selectbyid.id;
  OPEN resources FOR SELECT * FROM v_time_resource t WHERE t.jobid = spschedule_leave_selectbyid.id
    ORDER BY t.schedulestartdate;
END $$;

CREATE FUNCTION spschedule_leave_insert(
  jobdescription varchar DEFAULT NULL, jobtypeid int DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_job AS t (jobdescription, jobtypeid)
  VALUES (jobdescription, jobtypeid)
  RETURNING t.jobid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_leave_update(id int, lastchanged bytea DEFAULT NULL,
  jobdescription varchar DEFAULT NULL, jobtypeid int DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_job t SET jobdescription = jobdescription, jobtypeid = jobtypeid
  WHERE t.jobid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The leave has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_leave_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_job WHERE jobid = id;
$$;

-- The number of leave entries with the given description.
CREATE FUNCTION existsleave(id varchar) RETURNS TABLE (count int) LANGUAGE sql AS $$
  SELECT count(*)::int FROM v_job j WHERE NOT j.clientschedulable AND j.jobdescription = $1;
$$;

INSERT INTO _schemaversion (majorversion, minorversion, pointversion, scriptname) VALUES ('1', '0', '0', '006_Projects.sql');
