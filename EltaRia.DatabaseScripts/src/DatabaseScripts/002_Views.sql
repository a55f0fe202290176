-- Views: the row shapes that the stored procedures return (v_...) and the report views that the
-- program queries by name (vProjects, vProjectMaster, vProjectLogMaster, vProjectInvoiceMaster,
-- vProjectResourceMaster, vClientMaster, vResourceMaster).

-- A job with the names and scheduled totals that its readers show.
CREATE VIEW v_job AS
SELECT j.*,
  concat_ws(' ', ic.firstname, ic.lastname) AS inchargename,
  concat_ws(' ', ep.firstname, ep.lastname) AS engagementpartnername,
  COALESCE((SELECT sum(t.workinghours) FROM schedule_time t WHERE t.jobid = j.jobid), 0) AS scheduledhours,
  COALESCE((SELECT sum(t.workingvalue) FROM schedule_time t WHERE t.jobid = j.jobid), 0) AS scheduledamount,
  jt.clientschedulable
FROM schedule_job j
LEFT JOIN schedule_jobtype jt ON jt.jobtypeid = j.jobtypeid
LEFT JOIN schedule_resource ic ON ic.resourceid = j.inchargeid
LEFT JOIN schedule_resource ep ON ep.resourceid = j.engagementpartnerid;

-- A resource with its status today.
CREATE VIEW v_resource AS
SELECT r.*,
  CASE WHEN EXISTS (SELECT 1 FROM schedule_time t JOIN schedule_job j ON j.jobid = t.jobid
                    JOIN schedule_jobtype jt ON jt.jobtypeid = j.jobtypeid
                    WHERE t.resourceid = r.resourceid AND NOT jt.clientschedulable
                      AND now() BETWEEN t.schedulestartdate AND t.scheduleenddate)
       THEN 'On Leave' ELSE 'Available' END AS status
FROM schedule_resource r;

-- An assignment seen from its resource: the job it is for and how its bar is drawn.
CREATE VIEW v_time_job AS
SELECT t.*, j.jobdescription, jt.timebarstyleindex, m.timebarfillstyle, jt.clientschedulable
FROM schedule_time t
JOIN schedule_job j ON j.jobid = t.jobid
LEFT JOIN schedule_jobtype jt ON jt.jobtypeid = j.jobtypeid
LEFT JOIN schedule_jobmilestone m ON m.jobmilestoneid = j.milestoneid;

-- An assignment seen from its job: the resource assigned.
CREATE VIEW v_time_resource AS
SELECT t.*, r.lastname, r.firstname, r.email
FROM schedule_time t
JOIN schedule_resource r ON r.resourceid = t.resourceid;

CREATE VIEW v_rolefunction AS
SELECT rf.rolefunctionid, rf.roleid, rf.functionid, r.roledescription, f.functiondescription, rf.lastchanged
FROM schedule_rolefunction rf
JOIN schedule_role r ON r.roleid = rf.roleid
JOIN schedule_function f ON f.functionid = rf.functionid;

CREATE VIEW v_userrole AS
SELECT ur.userroleid, ur.userid, ur.roleid, r.roledescription, ur.lastchanged
FROM schedule_userrole ur
JOIN schedule_role r ON r.roleid = ur.roleid;

CREATE VIEW vprojects AS
SELECT j.jobid, j.clientid, j.jobdescription AS projectname, c.clientintegrationlink AS clientnumber,
  c.name AS clientname, jt.jobtypedescription AS projecttype, c.yearend, j.inchargename,
  j.startdate AS preferredstart, j.enddate AS preferredend, s.jobstatusdescription AS projectstatus
FROM v_job j
JOIN schedule_client c ON c.clientid = j.clientid
LEFT JOIN schedule_jobtype jt ON jt.jobtypeid = j.jobtypeid
LEFT JOIN schedule_jobstatus s ON s.jobstatusid = j.statusid;

CREATE VIEW vprojectmaster AS
SELECT p.*, j.engagementpartnername, j.actualstartdate, j.actualenddate, j.completedate,
  j.budgethours, j.budgetamount, j.priorhours, j.prioramount, j.scheduledhours,
  j.scheduledamount AS scheduledfee, j.contactfirstname, j.contactlastname, j.contactphone,
  j.contactfax, j.contactemail, j.contactmobile, j.contactnotes, l.locationdescription,
  j.reportingdate, j.inventorycountdate, j.debtorscircdate, j.fiscalyeardate,
  j.otherdate1, j.otherdate2, j.otherdate3, j.otherdate4, j.otherdate5, j.otherdate6,
  j.complete, j.scheduledon
FROM vprojects p
JOIN v_job j ON j.jobid = p.jobid
LEFT JOIN schedule_location l ON l.locationid = j.joblocationid;

CREATE VIEW vprojectlogmaster AS
SELECT p.*, g.comments, g.joblogdate, m.jobmilestonedescription
FROM vprojectmaster p
JOIN schedule_joblog g ON g.jobid = p.jobid
LEFT JOIN schedule_jobmilestone m ON m.jobmilestoneid = g.jobmilestoneid;

CREATE VIEW vprojectinvoicemaster AS
SELECT p.*, i.invoicenumber, it.invoicetypedescription, i.invoicedate, i.invoiceamount
FROM vprojectmaster p
JOIN schedule_invoice i ON i.jobid = p.jobid
LEFT JOIN schedule_invoicetype it ON it.invoicetypeid = i.invoicetypeid;

CREATE VIEW vprojectresourcemaster AS
SELECT p.*, r.staffintegrationlink AS projectresourcecode, r.prename AS projectresourceprename,
  r.firstname AS projectresourcefirstname, r.lastname AS projectresourcelastname,
  r.postname AS projectresourcepostname,
  concat_ws(' ', r.prename, r.firstname, r.lastname, r.postname) AS projectresourcefullname,
  r.rate AS projectresourcerate, r.phone AS projectresourcephone, r.fax AS projectresourcefax,
  r.email AS projectresourceemail, r.mobile AS projectresourcemobile,
  r.address1 AS projectresourceaddress1, r.address2 AS projectresourceaddress2,
  r.city AS projectresourcecity, r.province AS projectresourceprovince,
  r.country AS projectresourcecountry, r.postalcode AS projectresourcepostalcode,
  r.startdate AS projectresourcestartdate, rp.resourcepositiondescription AS projectresourceposition,
  t.schedulestartdate AS assignmentstartdate, t.scheduleenddate AS assignmentenddate
FROM vprojectmaster p
JOIN schedule_time t ON t.jobid = p.jobid
JOIN schedule_resource r ON r.resourceid = t.resourceid
LEFT JOIN schedule_resourceposition rp ON rp.resourcepositionid = r.positionid;

CREATE VIEW vclientmaster AS
SELECT c.clientintegrationlink AS clientcode, c.name, c.shortname, c.address1, c.address2,
  c.address3, c.city, c.province, c.country, c.postalcode, c.phone1, c.phone2, c.phone3,
  c.phone4, c.email, c.website,
  p.prename AS partnerprename, p.firstname AS partnerfirstname, p.lastname AS partnerlastname,
  p.staffintegrationlink AS partnercode, p.postname AS partnerpostname,
  m.prename AS managerprename, m.firstname AS managerfirstname, m.lastname AS managerlastname,
  m.staffintegrationlink AS managercode, m.postname AS managerpostname,
  c.isclientgroup, c.clientgroupcode, c.yearend, c.clientgroupid,
  c.contacttitle1, c.contactprename1, c.contactfirstname1, c.contactlastname1, c.contactpostname1,
  c.contacttitle2, c.contactprename2, c.contactfirstname2, c.contactlastname2, c.contactpostname2,
  c.contacttitle3, c.contactprename3, c.contactfirstname3, c.contactlastname3, c.contactpostname3,
  c.contacttitle4, c.contactprename4, c.contactfirstname4, c.contactlastname4, c.contactpostname4,
  c.alternativeaddress1, c.alternativeaddress2, c.alternativeaddress3, c.alternativecity,
  c.alternativeprovince, c.alternativecountry, c.alternativepostalcode
FROM schedule_client c
LEFT JOIN schedule_resource p ON p.resourceid = c.partnerid
LEFT JOIN schedule_resource m ON m.resourceid = c.managerid
WHERE NOT c.isclientgroup;

CREATE VIEW vresourcemaster AS
SELECT r.staffintegrationlink AS resourcecode, r.prename, r.firstname, r.lastname, r.postname,
  r.phone, r.email, r.fax, r.mobile, r.address1, r.address2, r.city, r.province, r.country,
  r.postalcode, r.startdate, r.rate, rp.resourcepositiondescription
FROM schedule_resource r
LEFT JOIN schedule_resourceposition rp ON rp.resourcepositionid = r.positionid;

INSERT INTO _schemaversion (majorversion, minorversion, pointversion, scriptname) VALUES ('1', '0', '0', '002_Views.sql');
