-- Stored procedures of security: functions (what may be done), roles and users, their links, and
-- the two logins. A login answers the user row, then the descriptions of its roles.

CREATE FUNCTION spschedule_function_selectall() RETURNS SETOF schedule_function LANGUAGE sql AS $$
  SELECT * FROM schedule_function ORDER BY functiondescription;
$$;

-- The function, then the roles that may use it.
CREATE FUNCTION spschedule_function_selectbyid(id int, OUT func refcursor, OUT roles refcursor) LANGUAGE plpgsql AS $$
BEGIN
  OPEN func FOR SELECT * FROM schedule_function f WHERE f.functionid = spschedule_function_selectbyid.id;
  OPEN roles FOR SELECT * FROM v_rolefunction rf WHERE rf.functionid = spschedule_function_selectbyid.id
    ORDER BY rf.roledescription;
END $$;

CREATE FUNCTION spschedule_function_selectbyname(name varchar, OUT func refcursor, OUT roles refcursor) LANGUAGE plpgsql AS $$
BEGIN
  OPEN func FOR SELECT * FROM schedule_function f WHERE f.functiondescription = spschedule_function_selectbyname.name;
  OPEN roles FOR SELECT * FROM v_rolefunction rf WHERE rf.functiondescription = spschedule_function_selectbyname.name
    ORDER BY rf.roledescription;
END $$;

CREATE FUNCTION spschedule_function_insert(
  functiondescription varchar DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_function AS t (functiondescription)
  VALUES (functiondescription)
  RETURNING t.functionid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_function_update(id int, lastchanged bytea DEFAULT NULL,
  functiondescription varchar DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_function t SET functiondescription = functiondescription
  WHERE t.functionid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The function has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_function_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_function WHERE functionid = id;
$$;

CREATE FUNCTION spschedule_role_selectall() RETURNS SETOF schedule_role LANGUAGE sql AS $$
  SELECT * FROM schedule_role ORDER BY roledescription;
$$;

-- The role, then the functions it may use.
CREATE FUNCTION spschedule_role_selectbyid(id int, OUT role refcursor, OUT functions refcursor) LANGUAGE plpgsql AS $$
BEGIN
  OPEN role FOR SELECT * FROM schedule_role r WHERE r.roleid = spschedule_role_selectbyid.id;
  OPEN functions FOR SELECT * FROM v_rolefunction rf WHERE rf.roleid = spschedule_role_selectbyid.id
    ORDER BY rf.functiondescription;
END $$;

CREATE FUNCTION spschedule_role_insert(
  roledescription varchar DEFAULT NULL, roleshortname varchar DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_role AS t (roledescription, roleshortname)
  VALUES (roledescription, roleshortname)
  RETURNING t.roleid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_role_update(id int, lastchanged bytea DEFAULT NULL,
  roledescription varchar DEFAULT NULL, roleshortname varchar DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_role t SET roledescription = roledescription, roleshortname = roleshortname
  WHERE t.roleid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The role has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_role_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_role WHERE roleid = id;
$$;

CREATE FUNCTION spschedule_rolefunction_insert(
  functionid int DEFAULT NULL, roleid int DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_rolefunction AS t (functionid, roleid)
  VALUES (functionid, roleid)
  RETURNING t.rolefunctionid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_rolefunction_update(rolefunctionid int, lastchanged bytea DEFAULT NULL,
  functionid int DEFAULT NULL, roleid int DEFAULT NULL, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_rolefunction t SET functionid = functionid, roleid = roleid
  WHERE t.rolefunctionid = rolefunctionid AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The role function has been changed or deleted by another user.'; END IF;
END $$;

-- Called with ID from a role and with RoleFunctionID from a function.
CREATE FUNCTION spschedule_rolefunction_delete(id int DEFAULT NULL, rolefunctionid int DEFAULT NULL) RETURNS void
  LANGUAGE sql AS $$
  DELETE FROM schedule_rolefunction WHERE schedule_rolefunction.rolefunctionid = COALESCE($2, $1);
$$;

CREATE FUNCTION spschedule_user_selectall() RETURNS SETOF schedule_user LANGUAGE sql AS $$
  SELECT * FROM schedule_user ORDER BY username;
$$;

-- The user, then its roles.
CREATE FUNCTION spschedule_user_selectbyid(id int, OUT usr refcursor, OUT roles refcursor) LANGUAGE plpgsql AS $$
BEGIN
  OPEN usr FOR SELECT * FROM schedule_user u WHERE u.userid = spschedule_user_selectbyid.id;
  OPEN roles FOR SELECT * FROM v_userrole ur WHERE ur.userid = spschedule_user_selectbyid.id ORDER BY ur.roledescription;
END $$;

CREATE FUNCTION spschedule_user_insert(
  username varchar DEFAULT NULL, password varchar DEFAULT NULL, resourceid int DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_user AS t (username, password, resourceid)
  VALUES (username, password, resourceid)
  RETURNING t.userid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_user_update(id int, lastchanged bytea DEFAULT NULL,
  username varchar DEFAULT NULL, password varchar DEFAULT NULL, resourceid int DEFAULT NULL,
  OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_user t SET username = username, password = password, resourceid = resourceid
  WHERE t.userid = id AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The user has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_user_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_user WHERE userid = id;
$$;

CREATE FUNCTION spschedule_userrole_insert(
  roleid int DEFAULT NULL, userid int DEFAULT NULL,
  OUT newid int, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  INSERT INTO schedule_userrole AS t (roleid, userid)
  VALUES (roleid, userid)
  RETURNING t.userroleid, t.lastchanged INTO newid, newlastchanged;
END $$;

CREATE FUNCTION spschedule_userrole_update(userroleid int, lastchanged bytea DEFAULT NULL,
  roleid int DEFAULT NULL, userid int DEFAULT NULL, OUT newlastchanged bytea) LANGUAGE plpgsql AS $$
#variable_conflict use_variable
BEGIN
  UPDATE schedule_userrole t SET roleid = roleid, userid = userid
  WHERE t.userroleid = userroleid AND t.lastchanged = lastchanged
  RETURNING t.lastchanged INTO newlastchanged;
  IF NOT FOUND THEN RAISE EXCEPTION 'The user role has been changed or deleted by another user.'; END IF;
END $$;

CREATE FUNCTION spschedule_userrole_delete(id int) RETURNS void LANGUAGE sql AS $$
  DELETE FROM schedule_userrole WHERE userroleid = id;
$$;

-- The logins take a parameter named user, which must stay quoted in PostgreSQL; they are created
-- inside a DO block, whose body the stand-in passes on as written.
DO $do$
BEGIN
  -- Forms login: the user whose name (in any case) and encrypted password match.
  CREATE FUNCTION spschedule_user_login("user" varchar, pw varchar, OUT usr refcursor, OUT roles refcursor)
    LANGUAGE plpgsql AS $f$
  BEGIN
    OPEN usr FOR SELECT u.userid, u.username FROM schedule_user u
      WHERE lower(u.username) = lower($1) AND u.password = $2;
    OPEN roles FOR SELECT r.roledescription FROM schedule_user u
      JOIN schedule_userrole ur ON ur.userid = u.userid JOIN schedule_role r ON r.roleid = ur.roleid
      WHERE lower(u.username) = lower($1) AND u.password = $2 ORDER BY r.roledescription;
  END $f$;

  -- Windows login: the user named as the Windows account, in any case.
  CREATE FUNCTION spschedule_windows_login("user" varchar, OUT usr refcursor, OUT roles refcursor)
    LANGUAGE plpgsql AS $f$
  BEGIN
    OPEN usr FOR SELECT u.userid, u.username FROM schedule_user u WHERE lower(u.username) = lower($1);
    OPEN roles FOR SELECT r.roledescription FROM schedule_user u
      JOIN schedule_userrole ur ON ur.userid = u.userid JOIN schedule_role r ON r.roleid = ur.roleid
      WHERE lower(u.username) = lower($1) ORDER BY r.roledescription;
  END $f$;
END $do$;

INSERT INTO _schemaversion (majorversion, minorversion, pointversion, scriptname) VALUES ('1', '0', '0', '007_Security.sql');
