-- Stored procedures of resources (staff), their assignments as seen from the resource, and the
-- resource CSV import staging table.

CREATE FUNCTION spschedule_resource_selectall() RETURNS SETOF v_resource LANGUAGE sql AS $$
  SELECT * FROM v_resource ORDER BY lastname, firstname;
$$;

-- The resource, then its project assignments, then its leave.
CREATE FUNCTION spschedule_resource_selectbyid(id int, OUT resource refcursor, OUT assignments refcursor,
  OUT leave refcursor) LANGUAGE plpgsql AS $$
BEGIN
  OPEN resource FOR SELECT * FROM v_resource r WHERE r.resourceid = spschedule_resource_selectbyid.id;
  OPEN assignments FOR SELECT * FROM v_time_job t
    WHERE t.resourceid = spschedule_resource_selectbyid.id AND t.clientschedulable ORDER BY t.schedulestartdate;
  OPEN leave FOR SELECT * FROM v_time_job t
    WHERE t.resourceid = spschedule_resource_selectbyid.id AND NOT t.clientschedulable ORDER BY t.schedulestartdate;
END $$;

-- The resource, then all its assignments, leave included.
CREATE FUNCTION spschedule_resource_selectbyidwithleave(id int, OUT resource refcursor, OUT assignments refcursor)
  LANGUAGE plpgsql AS $$
BEGIN
  OPEN resource FOR SELECT * FROM v_resource r WHERE r.resourceid = spschedule_resource_selectbyidwithleave.id;
  OPEN assignments FOR SELECT * FROM v_time_job t
    WHERE t.resourceid = spschedule_resource_selectbyidwithleave.id ORDER BY t.schedulestartdate;
END $$;

-- The resources with no assignment in the period, and the given resource.
CREATE FUNCTION spschedule_resource_selectunscheduled(id int DEFAULT NULL, startdate timestamp DEFAULT NULL,
  enddate timestamp DEFAULT NULL) RETURNS SETOF v_resource LANGUAGE sql AS $$
  SELECT * FROM v_resource r
  WHERE r.resourceid = $1 OR NOT EXISTS (SELECT 1 FROM schedule_time t WHERE t.resourceid = r.resourceid
    AND t.schedulestartdate <= $3 AND t.scheduleenddate >= $2)
  ORDER BY r.lastname, r.firstname;
$$;

-- The schedulable resources that are not on leave in the period.
CREATE FUNCTION spschedule_resource_selectavailablescheduled(startdate timestamp DEFAULT NULL,
  enddate timestamp DEFAULT NULL) RETURNS SETOF v_resource LANGUAGE sql AS $$
  SELECT * FROM v_resource r
  WHERE r.schedulable AND NOT EXISTS (SELECT 1 FROM v_time_job t WHERE t.resourceid = r.resourceid
    AND NOT t.clientschedulable AND t.schedulestartdate <= $2 AND t.scheduleenddate >= $1)
  ORDER BY r.lastname, r.firstname;
$$;

-- The number of schedulable resources.
CREATE FUNCTION spschedule_resource_count() RETURNS TABLE (count int) LANGUAGE sql AS $$
  SELECT count(*)::int FROM schedule_resource WHERE schedulable;
$$;

CREATE FUNCTION spschedule_resource_insert(
  resourcetypeid int DEFAULT NULL, staffintegrationlink varchar DEFAULT NULL,
  prename varchar DEFAULT NULL, firstname varchar DEFAULT NULL, lastname varchar DEFAULT NULL,
  postname varchar DEFAULT NULL, phone varchar DEFAULT NULL, fax varchar DEFAULT NULL,
  email varchar DEFAULT NULL, mobile varchar DEFAULT NULL, address1 varchar DEFAULT NULL,
  address2 varchar DEFAULT NULL, city varchar DEFAULT NULL, province varchar DEFAULT NULL,
  country varchar DEFAULT NULL, postalcode varchar DEFAULT NULL, startdate timestamp DEFAULT NULL,
  positionid int DEFAULT NULL, departmentid int DEFAULT NULL, rate double precision DEFAULT NULL,
  schedulable boolean DEFAULT false, partner boolean DEFAULT false, incharge boolean DEFAULT false,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_resource AS t (resourcetypeid, staffintegrationlink, prename, firstname, lastname, postname, phone, fax, email,
    mobile, address1, address2, city, province, country, postalcode, startdate, positionid, departmentid,
    rate, schedulable, partner, incharge)
  VALUES (resourcetypeid, staffintegrationlink, prename, firstname, lastname, postname, phone, fax, email,
    mobile, address1, address2, city, province, country, postalcode, startdate, positionid, departmentid,
    rate, schedulable, partner, incharge)
  RETURNING t.resourceid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_resource_update(id int, lastchanged bytea DEFAULT NULL,
  resourcetypeid int DEFAULT NULL, staffintegrationlink varchar DEFAULT NULL,
  prename varchar DEFAULT NULL, firstname varchar DEFAULT NULL, lastname varchar DEFAULT NULL,
  postname varchar DEFAULT NULL, phone varchar DEFAULT NULL, fax varchar DEFAULT NULL,
  email varchar DEFAULT NULL, mobile varchar DEFAULT NULL, address1 varchar DEFAULT NULL,
  address2 varchar DEFAULT NULL, city varchar DEFAULT NULL, province varchar DEFAULT NULL,
  country varchar DEFAULT NULL, postalcode varchar DEFAULT NULL, startdate timestamp DEFAULT NULL,
  positionid int DEFAULT NULL, departmentid int DEFAULT NULL, rate double precision DEFAULT NULL,
  schedulable boolean DEFAULT false, partner boolean DEFAULT false, incharge boolean DEFAULT false,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_resource t SET resourcetypeid = resourcetypeid, staffintegrationlink = staffintegrationlink, prename = prename,
    firstname = firstname, lastname = lastname, postname = postname, phone = phone, fax = fax,
    email = email, mobile = mobile, address1 = address1, address2 = address2, city = city,
    province = province, country = country, postalcode = postalcode, startdate = startdate,
    positionid = positionid, departmentid = departmentid, rate = rate, schedulable = schedulable,
    partner = partner, incharge = incharge
  WHERE t.resourceid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The resource has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_resource_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_resource WHERE resourceid = id;
$$;

-- The number of resources with the given code.
CREATE FUNCTION existsresource(id varchar) RETURNS TABLE (count int) LANGUAGE sql AS $$
  SELECT count(*)::int FROM schedule_resource r WHERE r.staffintegrationlink = $1;
$$;

CREATE FUNCTION spschedule_resourceimport_selectall() RETURNS SETOF schedule_resourceimport LANGUAGE sql AS $$
  SELECT * FROM schedule_resourceimport ORDER BY resourceid;
$$;

CREATE FUNCTION spschedule_resourceimport_selectbyid(id int) RETURNS SETOF schedule_resourceimport LANGUAGE sql AS $$
  SELECT * FROM schedule_resourceimport r WHERE r.resourceid = $1;
$$;

CREATE FUNCTION spschedule_resourceimport_insert(
  resourcetypeid varchar DEFAULT NULL, staffintegrationlink varchar DEFAULT NULL,
  prename varchar DEFAULT NULL, firstname varchar DEFAULT NULL, lastname varchar DEFAULT NULL,
  postname varchar DEFAULT NULL, phone varchar DEFAULT NULL, fax varchar DEFAULT NULL,
  email varchar DEFAULT NULL, mobile varchar DEFAULT NULL, address1 varchar DEFAULT NULL,
  address2 varchar DEFAULT NULL, city varchar DEFAULT NULL, province varchar DEFAULT NULL,
  country varchar DEFAULT NULL, postalcode varchar DEFAULT NULL, startdate varchar DEFAULT NULL,
  positionid varchar DEFAULT NULL, departmentid varchar DEFAULT NULL, rate varchar DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_resourceimport AS t (resourcetypeid, staffintegrationlink, prename, firstname, lastname, postname, phone, fax, email,
    mobile, address1, address2, city, province, country, postalcode, startdate, positionid, departmentid,
    rate)
  VALUES (resourcetypeid, staffintegrationlink, prename, firstname, lastname, postname, phone, fax, email,
    mobile, address1, address2, city, province, country, postalcode, startdate, positionid, departmentid,
    rate)
  RETURNING t.resourceid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_resourceimport_update(id int, lastchanged bytea DEFAULT NULL,
  resourcetypeid varchar DEFAULT NULL, staffintegrationlink varchar DEFAULT NULL,
  prename varchar DEFAULT NULL, firstname varchar DEFAULT NULL, lastname varchar DEFAULT NULL,
  postname varchar DEFAULT NULL, phone varchar DEFAULT NULL, fax varchar DEFAULT NULL,
  email varchar DEFAULT NULL, mobile varchar DEFAULT NULL, address1 varchar DEFAULT NULL,
  address2 varchar DEFAULT NULL, city varchar DEFAULT NULL, province varchar DEFAULT NULL,
  country varchar DEFAULT NULL, postalcode varchar DEFAULT NULL, startdate varchar DEFAULT NULL,
  positionid varchar DEFAULT NULL, departmentid varchar DEFAULT NULL, rate varchar DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_resourceimport t SET resourcetypeid = resourcetypeid, staffintegrationlink = staffintegrationlink, prename = prename,
    firstname = firstname, lastname = lastname, postname = postname, phone = phone, fax = fax,
    email = email, mobile = mobile, address1 = address1, address2 = address2, city = city,
    province = province, country = country, postalcode = postalcode, startdate = startdate,
    positionid = positionid, departmentid = departmentid, rate = rate
  WHERE t.resourceid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The imported resource has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION deleteresourceimport(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_resourceimport WHERE resourceid = id;
$$;

-- The number of imported resources with the given code.
CREATE FUNCTION existsresourceimport(id varchar) RETURNS TABLE (count int) LANGUAGE sql AS $$
  SELECT count(*)::int FROM schedule_resourceimport r WHERE r.staffintegrationlink = $1;
$$;

INSERT INTO _schemaversion (majorversion, minorversion, pointversion, scriptname) VALUES ('1', '0', '0', '005_Resources.sql');
