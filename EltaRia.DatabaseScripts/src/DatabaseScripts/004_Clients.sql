-- Stored procedures of clients, client groups (a client row marked IsClientGroup) and the client
-- CSV import staging table.

CREATE FUNCTION spschedule_client_selectall() RETURNS SETOF schedule_client LANGUAGE sql AS $$
  SELECT * FROM schedule_client WHERE NOT isclientgroup ORDER BY name;
$$;

CREATE FUNCTION spschedule_clientgroup_selectall() RETURNS SETOF schedule_client LANGUAGE sql AS $$
  SELECT * FROM schedule_client WHERE isclientgroup ORDER BY name;
$$;

-- The client, then its projects.
CREATE FUNCTION spschedule_client_selectbyid(id int, OUT client refcursor, OUT projects refcursor) LANGUAGE plpgsql AS $$
BEGIN
  OPEN client FOR SELECT * FROM schedule_client c WHERE c.clientid = spschedule_client_selectbyid.id;
  OPEN projects FOR SELECT * FROM v_job j WHERE j.clientid = spschedule_client_selectbyid.id ORDER BY j.jobdescription;
END $$;

CREATE FUNCTION spschedule_client_insert(
  clientintegrationlink varchar DEFAULT NULL, name varchar DEFAULT NULL, shortname varchar DEFAULT NULL,
  address1 varchar DEFAULT NULL, address2 varchar DEFAULT NULL, address3 varchar DEFAULT NULL,
  city varchar DEFAULT NULL, province varchar DEFAULT NULL, country varchar DEFAULT NULL,
  postalcode varchar DEFAULT NULL, phone1 varchar DEFAULT NULL, phone2 varchar DEFAULT NULL,
  phone3 varchar DEFAULT NULL, phone4 varchar DEFAULT NULL, engagementtypeid int DEFAULT NULL,
  email varchar DEFAULT NULL, website varchar DEFAULT NULL, contactprename1 varchar DEFAULT NULL,
  contactprename2 varchar DEFAULT NULL, contactprename3 varchar DEFAULT NULL,
  contactprename4 varchar DEFAULT NULL, contactfirstname1 varchar DEFAULT NULL,
  contactfirstname2 varchar DEFAULT NULL, contactfirstname3 varchar DEFAULT NULL,
  contactfirstname4 varchar DEFAULT NULL, contactlastname1 varchar DEFAULT NULL,
  contactlastname2 varchar DEFAULT NULL, contactlastname3 varchar DEFAULT NULL,
  contactlastname4 varchar DEFAULT NULL, contactpostname1 varchar DEFAULT NULL,
  contactpostname2 varchar DEFAULT NULL, contactpostname3 varchar DEFAULT NULL,
  contactpostname4 varchar DEFAULT NULL, contacttitle1 varchar DEFAULT NULL,
  contacttitle2 varchar DEFAULT NULL, contacttitle3 varchar DEFAULT NULL,
  contacttitle4 varchar DEFAULT NULL, partnerid int DEFAULT NULL, managerid int DEFAULT NULL,
  officeid int DEFAULT NULL, departmentid int DEFAULT NULL, clientgroupid int DEFAULT NULL,
  clientgroupcode varchar DEFAULT NULL, alternativeaddress1 varchar DEFAULT NULL,
  alternativeaddress2 varchar DEFAULT NULL, alternativeaddress3 varchar DEFAULT NULL,
  alternativecity varchar DEFAULT NULL, alternativeprovince varchar DEFAULT NULL,
  alternativecountry varchar DEFAULT NULL, alternativepostalcode varchar DEFAULT NULL,
  yearend int DEFAULT NULL, isclientgroup boolean DEFAULT false,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_client AS t (clientintegrationlink, name, shortname, address1, address2, address3, city, province, country,
    postalcode, phone1, phone2, phone3, phone4, engagementtypeid, email, website, contactprename1,
    contactprename2, contactprename3, contactprename4, contactfirstname1, contactfirstname2,
    contactfirstname3, contactfirstname4, contactlastname1, contactlastname2, contactlastname3,
    contactlastname4, contactpostname1, contactpostname2, contactpostname3, contactpostname4,
    contacttitle1, contacttitle2, contacttitle3, contacttitle4, partnerid, managerid, officeid,
    departmentid, clientgroupid, clientgroupcode, alternativeaddress1, alternativeaddress2,
    alternativeaddress3, alternativecity, alternativeprovince, alternativecountry, alternativepostalcode,
    yearend, isclientgroup)
  VALUES (clientintegrationlink, name, shortname, address1, address2, address3, city, province, country,
    postalcode, phone1, phone2, phone3, phone4, engagementtypeid, email, website, contactprename1,
    contactprename2, contactprename3, contactprename4, contactfirstname1, contactfirstname2,
    contactfirstname3, contactfirstname4, contactlastname1, contactlastname2, contactlastname3,
    contactlastname4, contactpostname1, contactpostname2, contactpostname3, contactpostname4,
    contacttitle1, contacttitle2, contacttitle3, contacttitle4, partnerid, managerid, officeid,
    departmentid, clientgroupid, clientgroupcode, alternativeaddress1, alternativeaddress2,
    alternativeaddress3, alternativecity, alternativeprovince, alternativecountry, alternativepostalcode,
    yearend, isclientgroup)
  RETURNING t.clientid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_client_update(id int, lastchanged bytea DEFAULT NULL,
  clientintegrationlink varchar DEFAULT NULL, name varchar DEFAULT NULL, shortname varchar DEFAULT NULL,
  address1 varchar DEFAULT NULL, address2 varchar DEFAULT NULL, address3 varchar DEFAULT NULL,
  city varchar DEFAULT NULL, province varchar DEFAULT NULL, country varchar DEFAULT NULL,
  postalcode varchar DEFAULT NULL, phone1 varchar DEFAULT NULL, phone2 varchar DEFAULT NULL,
  phone3 varchar DEFAULT NULL, phone4 varchar DEFAULT NULL, engagementtypeid int DEFAULT NULL,
  email varchar DEFAULT NULL, website varchar DEFAULT NULL, contactprename1 varchar DEFAULT NULL,
  contactprename2 varchar DEFAULT NULL, contactprename3 varchar DEFAULT NULL,
  contactprename4 varchar DEFAULT NULL, contactfirstname1 varchar DEFAULT NULL,
  contactfirstname2 varchar DEFAULT NULL, contactfirstname3 varchar DEFAULT NULL,
  contactfirstname4 varchar DEFAULT NULL, contactlastname1 varchar DEFAULT NULL,
  contactlastname2 varchar DEFAULT NULL, contactlastname3 varchar DEFAULT NULL,
  contactlastname4 varchar DEFAULT NULL, contactpostname1 varchar DEFAULT NULL,
  contactpostname2 varchar DEFAULT NULL, contactpostname3 varchar DEFAULT NULL,
  contactpostname4 varchar DEFAULT NULL, contacttitle1 varchar DEFAULT NULL,
  contacttitle2 varchar DEFAULT NULL, contacttitle3 varchar DEFAULT NULL,
  contacttitle4 varchar DEFAULT NULL, partnerid int DEFAULT NULL, managerid int DEFAULT NULL,
  officeid int DEFAULT NULL, departmentid int DEFAULT NULL, clientgroupid int DEFAULT NULL,
  clientgroupcode varchar DEFAULT NULL, alternativeaddress1 varchar DEFAULT NULL,
  alternativeaddress2 varchar DEFAULT NULL, alternativeaddress3 varchar DEFAULT NULL,
  alternativecity varchar DEFAULT NULL, alternativeprovince varchar DEFAULT NULL,
  alternativecountry varchar DEFAULT NULL, alternativepostalcode varchar DEFAULT NULL,
  yearend int DEFAULT NULL, isclientgroup boolean DEFAULT false,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_client t SET clientintegrationlink = clientintegrationlink, name = name, shortname = shortname, address1 = address1,
    address2 = address2, address3 = address3, city = city, province = province, country = country,
    postalcode = postalcode, phone1 = phone1, phone2 = phone2, phone3 = phone3, phone4 = phone4,
    engagementtypeid = engagementtypeid, email = email, website = website,
    contactprename1 = contactprename1, contactprename2 = contactprename2,
    contactprename3 = contactprename3, contactprename4 = contactprename4,
    contactfirstname1 = contactfirstname1, contactfirstname2 = contactfirstname2,
    contactfirstname3 = contactfirstname3, contactfirstname4 = contactfirstname4,
    contactlastname1 = contactlastname1, contactlastname2 = contactlastname2,
    contactlastname3 = contactlastname3, contactlastname4 = contactlastname4,
    contactpostname1 = contactpostname1, contactpostname2 = contactpostname2,
    contactpostname3 = contactpostname3, contactpostname4 = contactpostname4,
    contacttitle1 = contacttitle1, contacttitle2 = contacttitle2, contacttitle3 = contacttitle3,
    contacttitle4 = contacttitle4, partnerid = partnerid, managerid = managerid, officeid = officeid,
    departmentid = departmentid, clientgroupid = clientgroupid, clientgroupcode = clientgroupcode,
    alternativeaddress1 = alternativeaddress1, alternativeaddress2 = alternativeaddress2,
    alternativeaddress3 = alternativeaddress3, alternativecity = alternativecity,
    alternativeprovince = alternativeprovince, alternativecountry = alternativecountry,
    alternativepostalcode = alternativepostalcode, yearend = yearend, isclientgroup = isclientgroup
  WHERE t.clientid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The client has been changed or deleted by another user.'; END IF;
END $$;

-- A client group that clients still belong to is refused as a foreign key would refuse it.
CREATE FUNCTION spschedule_client_delete(id int) RETURNS void LANGUAGE plpgsql AS $$
BEGIN
  IF EXISTS (SELECT 1 FROM schedule_client c WHERE c.clientgroupid = spschedule_client_delete.id) THEN
    RAISE foreign_key_violation USING MESSAGE = 'The client group still has clients.';
  END IF;
  DELETE FROM schedule_client c WHERE c.clientid = spschedule_client_delete.id;
END $$;

CREATE FUNCTION spschedule_clientimport_selectall() RETURNS SETOF schedule_clientimport LANGUAGE sql AS $$
  SELECT * FROM schedule_clientimport ORDER BY clientid;
$$;

CREATE FUNCTION spschedule_clientimport_selectbyid(id int) RETURNS SETOF schedule_clientimport LANGUAGE sql AS $$
  SELECT * FROM schedule_clientimport c WHERE c.clientid = $1;
$$;

CREATE FUNCTION spschedule_clientimport_insert(
  clientintegrationlink varchar DEFAULT NULL, name varchar DEFAULT NULL, shortname varchar DEFAULT NULL,
  address1 varchar DEFAULT NULL, address2 varchar DEFAULT NULL, address3 varchar DEFAULT NULL,
  city varchar DEFAULT NULL, province varchar DEFAULT NULL, country varchar DEFAULT NULL,
  postalcode varchar DEFAULT NULL, phone1 varchar DEFAULT NULL, phone2 varchar DEFAULT NULL,
  phone3 varchar DEFAULT NULL, phone4 varchar DEFAULT NULL, engagementtypeid varchar DEFAULT NULL,
  email varchar DEFAULT NULL, website varchar DEFAULT NULL, contactprename1 varchar DEFAULT NULL,
  contactprename2 varchar DEFAULT NULL, contactprename3 varchar DEFAULT NULL,
  contactprename4 varchar DEFAULT NULL, contactfirstname1 varchar DEFAULT NULL,
  contactfirstname2 varchar DEFAULT NULL, contactfirstname3 varchar DEFAULT NULL,
  contactfirstname4 varchar DEFAULT NULL, contactlastname1 varchar DEFAULT NULL,
  contactlastname2 varchar DEFAULT NULL, contactlastname3 varchar DEFAULT NULL,
  contactlastname4 varchar DEFAULT NULL, contactpostname1 varchar DEFAULT NULL,
  contactpostname2 varchar DEFAULT NULL, contactpostname3 varchar DEFAULT NULL,
  contactpostname4 varchar DEFAULT NULL, contacttitle1 varchar DEFAULT NULL,
  contacttitle2 varchar DEFAULT NULL, contacttitle3 varchar DEFAULT NULL,
  contacttitle4 varchar DEFAULT NULL, partnerid varchar DEFAULT NULL, managerid varchar DEFAULT NULL,
  officeid varchar DEFAULT NULL, departmentid varchar DEFAULT NULL, clientgroupid varchar DEFAULT NULL,
  alternativeaddress1 varchar DEFAULT NULL, alternativeaddress2 varchar DEFAULT NULL,
  alternativeaddress3 varchar DEFAULT NULL, alternativecity varchar DEFAULT NULL,
  alternativeprovince varchar DEFAULT NULL, alternativecountry varchar DEFAULT NULL,
  alternativepostalcode varchar DEFAULT NULL, yearend varchar DEFAULT NULL,
  isclientgroup varchar DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_clientimport AS t (clientintegrationlink, name, shortname, address1, address2, address3, city, province, country,
    postalcode, phone1, phone2, phone3, phone4, engagementtypeid, email, website, contactprename1,
    contactprename2, contactprename3, contactprename4, contactfirstname1, contactfirstname2,
    contactfirstname3, contactfirstname4, contactlastname1, contactlastname2, contactlastname3,
    contactlastname4, contactpostname1, contactpostname2, contactpostname3, contactpostname4,
    contacttitle1, contacttitle2, contacttitle3, contacttitle4, partnerid, managerid, officeid,
    departmentid, clientgroupid, alternativeaddress1, alternativeaddress2, alternativeaddress3,
    alternativecity, alternativeprovince, alternativecountry, alternativepostalcode, yearend,
    isclientgroup)
  VALUES (clientintegrationlink, name, shortname, address1, address2, address3, city, province, country,
    postalcode, phone1, phone2, phone3, phone4, engagementtypeid, email, website, contactprename1,
    contactprename2, contactprename3, contactprename4, contactfirstname1, contactfirstname2,
    contactfirstname3, contactfirstname4, contactlastname1, contactlastname2, contactlastname3,
    contactlastname4, contactpostname1, contactpostname2, contactpostname3, contactpostname4,
    contacttitle1, contacttitle2, contacttitle3, contacttitle4, partnerid, managerid, officeid,
    departmentid, clientgroupid, alternativeaddress1, alternativeaddress2, alternativeaddress3,
    alternativecity, alternativeprovince, alternativecountry, alternativepostalcode, yearend,
    isclientgroup)
  RETURNING t.clientid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_clientimport_update(id int, lastchanged bytea DEFAULT NULL,
  clientintegrationlink varchar DEFAULT NULL, name varchar DEFAULT NULL, shortname varchar DEFAULT NULL,
  address1 varchar DEFAULT NULL, address2 varchar DEFAULT NULL, address3 varchar DEFAULT NULL,
  city varchar DEFAULT NULL, province varchar DEFAULT NULL, country varchar DEFAULT NULL,
  postalcode varchar DEFAULT NULL, phone1 varchar DEFAULT NULL, phone2 varchar DEFAULT NULL,
  phone3 varchar DEFAULT NULL, phone4 varchar DEFAULT NULL, engagementtypeid varchar DEFAULT NULL,
  email varchar DEFAULT NULL, website varchar DEFAULT NULL, contactprename1 varchar DEFAULT NULL,
  contactprename2 varchar DEFAULT NULL, contactprename3 varchar DEFAULT NULL,
  contactprename4 varchar DEFAULT NULL, contactfirstname1 varchar DEFAULT NULL,
  contactfirstname2 varchar DEFAULT NULL, contactfirstname3 varchar DEFAULT NULL,
  contactfirstname4 varchar DEFAULT NULL, contactlastname1 varchar DEFAULT NULL,
  contactlastname2 varchar DEFAULT NULL, contactlastname3 varchar DEFAULT NULL,
  contactlastname4 varchar DEFAULT NULL, contactpostname1 varchar DEFAULT NULL,
  contactpostname2 varchar DEFAULT NULL, contactpostname3 varchar DEFAULT NULL,
  contactpostname4 varchar DEFAULT NULL, contacttitle1 varchar DEFAULT NULL,
  contacttitle2 varchar DEFAULT NULL, contacttitle3 varchar DEFAULT NULL,
  contacttitle4 varchar DEFAULT NULL, partnerid varchar DEFAULT NULL, managerid varchar DEFAULT NULL,
  officeid varchar DEFAULT NULL, departmentid varchar DEFAULT NULL, clientgroupid varchar DEFAULT NULL,
  alternativeaddress1 varchar DEFAULT NULL, alternativeaddress2 varchar DEFAULT NULL,
  alternativeaddress3 varchar DEFAULT NULL, alternativecity varchar DEFAULT NULL,
  alternativeprovince varchar DEFAULT NULL, alternativecountry varchar DEFAULT NULL,
  alternativepostalcode varchar DEFAULT NULL, yearend varchar DEFAULT NULL,
  isclientgroup varchar DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_clientimport t SET clientintegrationlink = clientintegrationlink, name = name, shortname = shortname, address1 = address1,
    address2 = address2, address3 = address3, city = city, province = province, country = country,
    postalcode = postalcode, phone1 = phone1, phone2 = phone2, phone3 = phone3, phone4 = phone4,
    engagementtypeid = engagementtypeid, email = email, website = website,
    contactprename1 = contactprename1, contactprename2 = contactprename2,
    contactprename3 = contactprename3, contactprename4 = contactprename4,
    contactfirstname1 = contactfirstname1, contactfirstname2 = contactfirstname2,
    contactfirstname3 = contactfirstname3, contactfirstname4 = contactfirstname4,
    contactlastname1 = contactlastname1, contactlastname2 = contactlastname2,
    contactlastname3 = contactlastname3, contactlastname4 = contactlastname4,
    contactpostname1 = contactpostname1, contactpostname2 = contactpostname2,
    contactpostname3 = contactpostname3, contactpostname4 = contactpostname4,
    contacttitle1 = contacttitle1, contacttitle2 = contacttitle2, contacttitle3 = contacttitle3,
    contacttitle4 = contacttitle4, partnerid = partnerid, managerid = managerid, officeid = officeid,
    departmentid = departmentid, clientgroupid = clientgroupid, alternativeaddress1 = alternativeaddress1,
    alternativeaddress2 = alternativeaddress2, alternativeaddress3 = alternativeaddress3,
    alternativecity = alternativecity, alternativeprovince = alternativeprovince,
    alternativecountry = alternativecountry, alternativepostalcode = alternativepostalcode,
    yearend = yearend, isclientgroup = isclientgroup
  WHERE t.clientid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The imported client has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION deleteclientimport(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_clientimport WHERE clientid = id;
$$;

-- The number of clients, and of imported clients, with the given code.
CREATE FUNCTION existsclient(id varchar) RETURNS TABLE (count int) LANGUAGE sql AS $$
  SELECT count(*)::int FROM schedule_client c WHERE c.clientintegrationlink = $1;
$$;

CREATE FUNCTION existsclientimport(id varchar) RETURNS TABLE (count int) LANGUAGE sql AS $$
  SELECT count(*)::int FROM schedule_clientimport c WHERE c.clientintegrationlink = $1;
$$;

INSERT INTO _schemaversion (majorversion, minorversion, pointversion, scriptname) VALUES ('1', '0', '0', '004_Clients.sql');
