-- Tables of the renvoza database (connections ConnMain, DeviceParam, PeiWang in web/Web.config).

-- Users, departments, privilege bits, audit log and workflow items: the tables the stand-ins of the
-- sign-in, privilege and workflow services (stubs/) read and write.
CREATE TABLE sys_dept (
    deptidx       integer PRIMARY KEY,
    deptname      text NOT NULL,
    deptshortname text NOT NULL,
    depttype      text NOT NULL,          -- 0/1 dispatch unit, 9 system unit, 10 sub-unit
    pdeptidx      integer                 -- parent unit, null at the root
);

CREATE TABLE sys_user (
    usernum  serial PRIMARY KEY,
    userid   text NOT NULL UNIQUE,        -- login name, also the sign-in token
    username text NOT NULL,
    deptid   text NOT NULL,
    issuper  integer NOT NULL DEFAULT 0
);

CREATE TABLE sys_userpriv (
    usernum   integer NOT NULL,
    bitid     text NOT NULL,
    privvalue integer NOT NULL,
    PRIMARY KEY (usernum, bitid)
);

CREATE TABLE sys_auditlog (
    logid   serial PRIMARY KEY,
    logtype text NOT NULL,
    content text NOT NULL,
    logtime timestamp NOT NULL DEFAULT now()
);

CREATE TABLE sys_flowitem (
    flowid   text NOT NULL,
    itemid   text NOT NULL,
    nodeid   text NOT NULL DEFAULT '',
    finished integer NOT NULL DEFAULT 0
);

-- Stations and bays.
CREATE TABLE station (
    staid       serial PRIMARY KEY,
    staname     text NOT NULL,
    statype     text NOT NULL DEFAULT '',
    vol1 text NOT NULL DEFAULT '', line1 text NOT NULL DEFAULT '',
    vol2 text NOT NULL DEFAULT '', line2 text NOT NULL DEFAULT '',
    vol3 text NOT NULL DEFAULT '', line3 text NOT NULL DEFAULT '',
    vol4 text NOT NULL DEFAULT '', line4 text NOT NULL DEFAULT '',
    ifrun       text NOT NULL DEFAULT '1',
    yxnullpoint text NOT NULL DEFAULT '',
    channel     text NOT NULL DEFAULT '',
    comstanum   text NOT NULL DEFAULT '',
    type1 text NOT NULL DEFAULT '', type2 text NOT NULL DEFAULT '',
    type3 text NOT NULL DEFAULT '', type4 text NOT NULL DEFAULT '',
    area        text NOT NULL DEFAULT '',
    rundate     text NOT NULL DEFAULT '',
    isfocus     text NOT NULL DEFAULT '1',  -- 1: in service
    importstate text NOT NULL DEFAULT '0',  -- 1: point table imported
    iscarding   text NOT NULL DEFAULT '0',  -- 2: being carded
    emsstaid    text NOT NULL DEFAULT '',   -- the joined EMS station
    deptid      text NOT NULL DEFAULT '',
    usernum     integer,
    clientip    text NOT NULL DEFAULT '',
    createtime  timestamp NOT NULL DEFAULT now()
);

-- Workflow items of a station, each with its serial code yyyyMMdd-NNN.
CREATE TABLE sta_flow (
    chartid    text NOT NULL,
    staid      integer NOT NULL,
    serialcode text NOT NULL
);

CREATE TABLE space (
    spaceid        serial PRIMARY KEY,
    spacenum       text NOT NULL DEFAULT '',   -- bay name, e.g. 2211 or #1主变
    staid          integer NOT NULL,
    volid          text NOT NULL DEFAULT '0',
    line           text NOT NULL DEFAULT '0',
    stid           integer NOT NULL DEFAULT 0, -- bay type
    attribute      text NOT NULL DEFAULT '1',  -- 1: in use, else a backup bay
    remark         text NOT NULL DEFAULT '',
    p_id           integer NOT NULL DEFAULT 0, -- parent bay (transformer, string)
    maintransvol   text NOT NULL DEFAULT '',
    generatrix     text NOT NULL DEFAULT '',
    switchnum      text NOT NULL DEFAULT '',
    switchnum2     text NOT NULL DEFAULT '',
    lowsideswitch  text NOT NULL DEFAULT '',
    lowsidevoltage text NOT NULL DEFAULT '',
    spacetemplet_id text NOT NULL DEFAULT '',  -- the bay it was copied from
    spacenum1      text NOT NULL DEFAULT '',
    spaceidx       integer NOT NULL DEFAULT 0,
    isdismiss      text NOT NULL DEFAULT '0',  -- 1: dismissed in carding
    cimid          text NOT NULL DEFAULT ''    -- the bay's CIM id in the dispatch system
);

CREATE TABLE device (
    deciid     serial PRIMARY KEY,
    spaceid    integer NOT NULL,
    dnname     text NOT NULL DEFAULT '',
    dtid       text NOT NULL DEFAULT '0',      -- device type
    venid      text NOT NULL DEFAULT '0',      -- factory
    devmodid   text NOT NULL DEFAULT '0',
    isdiscard  text NOT NULL DEFAULT '0',
    devmodel   text NOT NULL DEFAULT '',
    isonline   text NOT NULL DEFAULT '0',
    rulename   text NOT NULL DEFAULT '',       -- naming template
    tempid     text NOT NULL DEFAULT '',       -- the device it was copied from
    switchnum  text NOT NULL DEFAULT '',
    mainst     text NOT NULL DEFAULT '',
    altertime  timestamp NOT NULL DEFAULT now()
);

CREATE TABLE device_principle (
    deciid integer NOT NULL,
    prinid integer NOT NULL
);

-- Background build tasks of bays. state: 0 queued, 1 executing, 2 executed.
CREATE TABLE space_task (
    execid    serial PRIMARY KEY,
    spaceid   text NOT NULL,                   -- '' when the bay's insert failed
    exectype  integer NOT NULL,
    exectime  timestamp NOT NULL,
    execarg   text NOT NULL DEFAULT '',
    itemid    text NOT NULL DEFAULT '',
    carding   text NOT NULL DEFAULT '0',
    state     integer NOT NULL DEFAULT 0
);

-- Bay, station and device signals share one id sequence, so an id names one signal whichever table holds it.
CREATE SEQUENCE sig_sigid_seq;

-- Generated signals. Bay and station signals: kind YX, YK, YKDK, YC, YT, GJ (station signals have spaceid 0).
CREATE TABLE sig_space (
    sigid     integer PRIMARY KEY DEFAULT nextval('sig_sigid_seq'),
    kind      text NOT NULL,
    staid     integer NOT NULL,
    spaceid   integer NOT NULL DEFAULT 0,
    ruleid    text NOT NULL DEFAULT '',
    name      text NOT NULL DEFAULT '',
    rule      text NOT NULL DEFAULT '',        -- the naming template the name was made from
    content   text NOT NULL DEFAULT '',
    d5000desc text NOT NULL DEFAULT '',
    model     text NOT NULL DEFAULT '',
    sigtype   text NOT NULL DEFAULT '',
    warnlevel text NOT NULL DEFAULT '',
    remark    text NOT NULL DEFAULT '',
    usernum   text NOT NULL DEFAULT '',
    idx       integer NOT NULL DEFAULT 0,
    numpw     text NOT NULL DEFAULT '',
    spvoltage text NOT NULL DEFAULT '',
    direct    text NOT NULL DEFAULT '',
    comstanum text NOT NULL DEFAULT '',
    channel   text NOT NULL DEFAULT '',
    relaid    text NOT NULL DEFAULT '',        -- YK: the YX signal it belongs to
    point       text NOT NULL DEFAULT '',      -- point number (YX/YC/YK/YT)
    point2      text NOT NULL DEFAULT '',      -- YX: second point of a double-position signal
    endpoint    text NOT NULL DEFAULT '',      -- YX: point of the end (后台) signal
    mainpoint   text NOT NULL DEFAULT '',      -- YX: main point
    lightplate  text NOT NULL DEFAULT '',      -- YX: 光字牌 1/0
    delay       text NOT NULL DEFAULT '',
    devtype     text NOT NULL DEFAULT '',      -- YX: 双位置, 单位置, ...
    emssignalid text NOT NULL DEFAULT '',
    opinion     text NOT NULL DEFAULT '',
    unit        text NOT NULL DEFAULT '',      -- YC
    overflow    text NOT NULL DEFAULT '',      -- YC 1/0
    imported    integer NOT NULL DEFAULT 0     -- 1: imported (point table), not built from rules
);

-- Device signals: kind ORI, DEV, END, MAIN (the YX levels, each linked to the level above), ALERT, YC, YK, YKDK,
-- YT, YCOL (online measurement), YXOL (online status).
CREATE TABLE sig_device (
    sigid       integer PRIMARY KEY DEFAULT nextval('sig_sigid_seq'),
    kind        text NOT NULL,
    deciid      integer NOT NULL,
    spaceid     integer NOT NULL DEFAULT 0,
    staid       integer NOT NULL DEFAULT 0,
    ruleid      text NOT NULL DEFAULT '',
    name        text NOT NULL DEFAULT '',
    rule        text NOT NULL DEFAULT '',      -- the stored template (encrypted for the YX levels and ALERT)
    d5000desc   text NOT NULL DEFAULT '',
    linkid      integer,                       -- the signal of the level above
    sigtype     text NOT NULL DEFAULT '',
    warnlevel   text NOT NULL DEFAULT '',
    iflocation  integer NOT NULL DEFAULT 0,
    explainflag text NOT NULL DEFAULT '0',
    explain     text NOT NULL DEFAULT '',
    remark      text NOT NULL DEFAULT '',
    alertname   text NOT NULL DEFAULT '',
    template2   text NOT NULL DEFAULT '',
    usernum     text NOT NULL DEFAULT '',
    idx         integer NOT NULL DEFAULT 0,
    point       text NOT NULL DEFAULT '',      -- point number (YX/YC/YK/YT)
    point2      text NOT NULL DEFAULT '',      -- YX: second point of a double-position signal
    endpoint    text NOT NULL DEFAULT '',      -- YX: point of the end (后台) signal
    mainpoint   text NOT NULL DEFAULT '',      -- YX: main point
    lightplate  text NOT NULL DEFAULT '',      -- YX: 光字牌 1/0
    delay       text NOT NULL DEFAULT '',
    devtype     text NOT NULL DEFAULT '',      -- YX: 双位置, 单位置, ...
    emssignalid text NOT NULL DEFAULT '',
    opinion     text NOT NULL DEFAULT '',
    unit        text NOT NULL DEFAULT '',      -- YC
    overflow    text NOT NULL DEFAULT '',      -- YC 1/0
    imported    integer NOT NULL DEFAULT 0     -- 1: imported (point table), not built from rules
);

-- Standard signals: kind SPACE (bay), MAIN, YC, YK, YT (device), STATION.
CREATE TABLE sig_standard (
    stanid     serial PRIMARY KEY,
    kind       text NOT NULL,
    staid      integer NOT NULL,
    spaceid    integer NOT NULL DEFAULT 0,
    deciid     integer NOT NULL DEFAULT 0,
    ruleid     text NOT NULL DEFAULT '',
    definition text NOT NULL DEFAULT '',
    rule       text NOT NULL DEFAULT '',
    objsource  text NOT NULL DEFAULT '',
    sigtype    text NOT NULL DEFAULT '',
    warnlevel  text NOT NULL DEFAULT '',
    convpara   text NOT NULL DEFAULT '0',
    signalcode text NOT NULL DEFAULT '',
    selfcheck  integer NOT NULL DEFAULT 0,
    dt         text NOT NULL DEFAULT '',
    idx        integer NOT NULL DEFAULT 0
);

-- Carding (梳理): a field signal (YX of a bay or device) disposed against a standard signal, with the suggestion
-- code of SpaceEdit.GetSuggest. sigid 0: no field signal; stanid 0: no standard signal.
CREATE TABLE sig_rela (
    relaid    serial PRIMARY KEY,
    staid     integer NOT NULL,
    sigid     integer NOT NULL DEFAULT 0,
    stanid    integer NOT NULL DEFAULT 0,
    signal    text NOT NULL DEFAULT '',
    st        text NOT NULL DEFAULT '',
    descr     text NOT NULL DEFAULT '',
    priority  text NOT NULL DEFAULT '0',
    suggestid text NOT NULL DEFAULT '',
    remark    text NOT NULL DEFAULT '',
    selfcheck integer NOT NULL DEFAULT 1
);

-- Carding rules: card keys (% any text) of a standard description key at a voltage and bay type ('0': any),
-- characters replaced before matching, and names counted as the same.
CREATE TABLE carding_key (
    desckey text NOT NULL,
    cardkey text NOT NULL,
    volid   text NOT NULL DEFAULT '0',
    stid    text NOT NULL DEFAULT '0'
);

CREATE TABLE carding_replace (
    search      text PRIMARY KEY,
    replacement text NOT NULL
);

CREATE TABLE signal_similar (
    word    text NOT NULL,
    synonym text NOT NULL
);

-- The EMS (D5000NR) warn level codes and the warn level each stands for here (a warnlevel name or id).
CREATE TABLE ems_warnlevel (
    emslevel  text PRIMARY KEY,
    warnlevel text NOT NULL
);

-- Base codes.
CREATE TABLE voltage (
    volid   integer PRIMARY KEY,
    volname text NOT NULL
);

CREATE TABLE line (
    lineid   integer PRIMARY KEY,
    linename text NOT NULL
);

CREATE TABLE stationtype (
    sttypeid   integer PRIMARY KEY,
    sttypename text NOT NULL                   -- 智能 marks a smart station
);

-- Bay types; kind: '' plain, main (transformer), chuan (breaker string), son (child of those), qt (other).
CREATE TABLE spacetype (
    stid   integer PRIMARY KEY,
    stname text NOT NULL,
    kind   text NOT NULL DEFAULT ''
);

-- The plain bay types that may be added at a voltage and line (line 0: any).
CREATE TABLE spacetype_vol (
    stid   integer NOT NULL,
    volid  text NOT NULL,
    lineid text NOT NULL DEFAULT '0'
);

-- The child bays of a transformer at a voltage and line (line 0: any).
CREATE TABLE main_son (
    volid  text NOT NULL,
    lineid text NOT NULL DEFAULT '0',
    stid   integer NOT NULL,
    ord    integer NOT NULL
);

-- The devices a bay type gets ('0': any voltage, line or attribute; smart: 0 plain, 1 smart station).
CREATE TABLE spacetype_dev (
    stid      text NOT NULL,
    volid     text NOT NULL DEFAULT '0',
    lineid    text NOT NULL DEFAULT '0',
    attr      text NOT NULL DEFAULT '0',
    smart     text NOT NULL DEFAULT '0',
    dtid      text NOT NULL,
    isonline  text NOT NULL DEFAULT '0',
    ord       integer NOT NULL DEFAULT 0,
    nametemplate text NOT NULL DEFAULT ''
);

-- Device types; dt is the device kind whose rules the type uses.
CREATE TABLE devicetype (
    dtid   integer PRIMARY KEY,
    dtname text NOT NULL,
    dt     text NOT NULL
);

CREATE TABLE signaltype (
    sigtypeid   integer PRIMARY KEY,
    sigtypename text NOT NULL
);

CREATE TABLE warnlevel (
    levelid   integer PRIMARY KEY,
    levelname text NOT NULL
);

-- Placeholders of the naming templates and the bay or device value each stands for.
CREATE TABLE rule_config (
    placeholder text PRIMARY KEY,
    datakey     text NOT NULL
);

-- The rule set (OtherID) a device kind and model use at a voltage and bay type ('0': any); groupkey groups the
-- principle options.
CREATE TABLE devmod_other (
    otherid  text NOT NULL,
    dt       text NOT NULL,
    devmodid text NOT NULL DEFAULT '0',
    volid    text NOT NULL DEFAULT '0',
    stid     text NOT NULL DEFAULT '0',
    groupkey text NOT NULL DEFAULT ''
);

-- Principle options (原理) of a rule set, with the voltage whose rules they add.
CREATE TABLE principle (
    prinid   serial PRIMARY KEY,
    otherid  text NOT NULL,
    prinname text NOT NULL,
    groupkey text NOT NULL DEFAULT '',
    volid    text NOT NULL DEFAULT ''
);

-- Bay signal rules: kind YX, and STA for the station's standard signals. signalcode is the template of the self-check standard signal's code.
CREATE TABLE rule_space (
    ruleid     serial PRIMARY KEY,
    kind       text NOT NULL DEFAULT 'YX',
    volid      text NOT NULL,
    stid       text NOT NULL,
    lineid     text NOT NULL DEFAULT '0',
    template   text NOT NULL,
    signum     text NOT NULL DEFAULT '',
    content    text NOT NULL DEFAULT '',
    model      text NOT NULL DEFAULT '',
    sigtype    text NOT NULL DEFAULT '',
    numpw      text NOT NULL DEFAULT '',
    spvoltage  text NOT NULL DEFAULT '',
    direct     text NOT NULL DEFAULT '',
    signalcode text NOT NULL DEFAULT '',
    stavol     text NOT NULL DEFAULT '0'
);

-- Device signal rules: kind ORI, DEV, END, MAIN, ALERT (templates encrypted), YC, YK, YKDK, YT, YCOL (plain).
-- parentruleid: the rule of the level above (END of a DEV, MAIN of an END, YKDK of a YK); smart: '' any, 0, 1;
-- vollist: ',220kV,' limits a rule to stations of those voltages ('' any).
CREATE TABLE rule_device (
    ruleid       serial PRIMARY KEY,
    kind         text NOT NULL,
    dt           text NOT NULL,
    otherid      text NOT NULL DEFAULT '0',
    prinvolid    text NOT NULL DEFAULT '',
    smart        text NOT NULL DEFAULT '',
    template     text NOT NULL,
    vollist      text NOT NULL DEFAULT '',
    sigtype      text NOT NULL DEFAULT '',
    warnlevel    text NOT NULL DEFAULT '',
    iflocation   integer NOT NULL DEFAULT 0,
    parentruleid integer,
    devdesc      text NOT NULL DEFAULT '',     -- ALERT: the device part of the name, encrypted
    template2    text NOT NULL DEFAULT '',     -- YT: the second template
    remark       text NOT NULL DEFAULT ''
);

-- Explanations of main signal rules ('0': any station voltage, bay voltage or line).
CREATE TABLE signal_explain (
    ruleid  text NOT NULL,
    flag    text NOT NULL,
    explain text NOT NULL,
    stavol  text NOT NULL DEFAULT '0',
    volid   text NOT NULL DEFAULT '0',
    lineid  text NOT NULL DEFAULT '0'
);

-- D5000 (dispatch system) names: a token of the YX template and what replaces it, for a device rule set or a
-- bay voltage and type, at a station voltage ('0': any).
CREATE TABLE d5000_config (
    kind        text NOT NULL,                 -- DEVICE or SPACE
    otherid     text NOT NULL DEFAULT '0',
    volid       text NOT NULL DEFAULT '0',
    stid        text NOT NULL DEFAULT '0',
    stavol      text NOT NULL DEFAULT '0',
    token       text NOT NULL,
    replacement text NOT NULL                  -- DEVICE: normal&&location
);

CREATE TABLE factory (
    factoryid   serial PRIMARY KEY,
    factoryname text NOT NULL
);

CREATE TABLE devmodel (
    devmodid  serial PRIMARY KEY,
    dtid      text NOT NULL,                -- device type
    factoryid integer NOT NULL,
    modelname text NOT NULL
);

-- Work items (flows) of a station and the bays they edit.
CREATE TABLE sig_item (
    itemid     text PRIMARY KEY,
    staid      integer NOT NULL,
    monspeline text NOT NULL DEFAULT '0'       -- 1: the whole station
);

CREATE TABLE sig_item_space (
    itemid  text NOT NULL,
    spaceid integer NOT NULL
);

-- The audit (审核) of an item's signals at a flow step (nodeid): ifaudit '' or '0' not audited, '1' passed, '2' failed;
-- signalid is the list's SignalID (dev_12), kind the list's kind (YX, YC, YCOL, YK, YT, GJ).
CREATE TABLE sig_audit (
    itemid     text NOT NULL,
    nodeid     text NOT NULL DEFAULT '',
    kind       text NOT NULL DEFAULT 'YX',
    signalid   text NOT NULL,
    ifaudit    text NOT NULL DEFAULT '0',
    basesignal text NOT NULL DEFAULT '',
    opinion    text NOT NULL DEFAULT '',
    remark     text NOT NULL DEFAULT '',
    checkbase  text NOT NULL DEFAULT '',
    rtdate     text NOT NULL DEFAULT '',
    PRIMARY KEY (itemid, nodeid, kind, signalid)
);

-- Checks of the YK and YT channel switchover of a station's devices (z: main dispatch, b: backup dispatch; channels
-- 1041 and 1042), one row per device; stationid is the station's id.
CREATE TABLE yk_check (
    id serial PRIMARY KEY, itemnum text NOT NULL DEFAULT '', stationid text NOT NULL, vol text NOT NULL DEFAULT '',
    devicename text NOT NULL DEFAULT '', checked text NOT NULL DEFAULT '',
    z1041tomain text NOT NULL DEFAULT '', z1041tomaintime text NOT NULL DEFAULT '',
    z1041tobackup text NOT NULL DEFAULT '', z1041tobackuptime text NOT NULL DEFAULT '',
    z1042tobackup text NOT NULL DEFAULT '', z1042tobackuptime text NOT NULL DEFAULT '',
    z1042tomain text NOT NULL DEFAULT '', z1042tomaintime text NOT NULL DEFAULT '',
    zresult text NOT NULL DEFAULT '', zchecktime text NOT NULL DEFAULT '', zautocollator text NOT NULL DEFAULT '',
    zcontrolcollator text NOT NULL DEFAULT '', zitemcollator text NOT NULL DEFAULT '',
    b1041tomain text NOT NULL DEFAULT '', b1041tomaintime text NOT NULL DEFAULT '',
    b1041tobackup text NOT NULL DEFAULT '', b1041tobackuptime text NOT NULL DEFAULT '',
    b1042tobackup text NOT NULL DEFAULT '', b1042tobackuptime text NOT NULL DEFAULT '',
    b1042tomain text NOT NULL DEFAULT '', b1042tomaintime text NOT NULL DEFAULT '',
    bresult text NOT NULL DEFAULT '', bchecktime text NOT NULL DEFAULT '', bautocollator text NOT NULL DEFAULT '',
    bcontrolcollator text NOT NULL DEFAULT '', bitemcollator text NOT NULL DEFAULT '',
    remark text NOT NULL DEFAULT ''
);

CREATE TABLE yt_check (
    id serial PRIMARY KEY, itemnum text NOT NULL DEFAULT '', stationid text NOT NULL, vol text NOT NULL DEFAULT '',
    devicename text NOT NULL DEFAULT '', content text NOT NULL DEFAULT '', checked text NOT NULL DEFAULT '',
    z1041starttomain text NOT NULL DEFAULT '', z1041stoptobackup text NOT NULL DEFAULT '',
    z1042starttobackup text NOT NULL DEFAULT '', z1042stoptomain text NOT NULL DEFAULT '',
    zresult text NOT NULL DEFAULT '', zchecktime text NOT NULL DEFAULT '', zcollator text NOT NULL DEFAULT '',
    zitemcollator text NOT NULL DEFAULT '',
    b1041starttomain text NOT NULL DEFAULT '', b1041stoptobackup text NOT NULL DEFAULT '',
    b1042starttobackup text NOT NULL DEFAULT '', b1042stoptomain text NOT NULL DEFAULT '',
    bresult text NOT NULL DEFAULT '', bchecktime text NOT NULL DEFAULT '', bcollator text NOT NULL DEFAULT '',
    bitemcollator text NOT NULL DEFAULT '',
    remark text NOT NULL DEFAULT ''
);

-- Versions of a station's point table: a record, and snapshots of its rows with the version id.
CREATE TABLE sig_version (
    versionid  serial PRIMARY KEY,
    staid      integer NOT NULL,
    itemid     text NOT NULL DEFAULT '',
    nodeid     text NOT NULL DEFAULT '',
    usernum    text NOT NULL DEFAULT '',
    bigversion text NOT NULL DEFAULT '',
    version    text NOT NULL DEFAULT '',
    deptid     text NOT NULL DEFAULT '',
    online     integer NOT NULL DEFAULT 0,
    createtime timestamp NOT NULL DEFAULT now()
);
CREATE TABLE ver_space        (versionid integer NOT NULL, LIKE space);
CREATE TABLE ver_device       (versionid integer NOT NULL, LIKE device);
CREATE TABLE ver_sig_space    (versionid integer NOT NULL, LIKE sig_space);
CREATE TABLE ver_sig_device   (versionid integer NOT NULL, LIKE sig_device);
CREATE TABLE ver_sig_standard (versionid integer NOT NULL, LIKE sig_standard);
CREATE TABLE ver_sig_rela     (versionid integer NOT NULL, LIKE sig_rela);

-- The point tables as the lists read them: one row per YX, YC, YK, YT signal of a station (owner sta, space, dev in
-- signalid), with the bay, device and code names. spacetype is the bay type's name, spacetypeid its id.
CREATE VIEW v_yx AS
SELECT CASE WHEN s.spaceid = 0 THEN 'sta_' ELSE 'space_' END || s.sigid AS signalid, s.sigid, s.staid, s.spaceid,
       0 AS deciid, s.idx AS signalindex, 0 AS iflocation, coalesce(v.volname, '') AS voltage,
       coalesce(t.stname, '') AS spacetype, coalesce(b.stid::text, '') AS spacetypeid, coalesce(b.spacenum, '') AS spacename,
       '' AS devicetype, '' AS devicename, '' AS switchnum, '' AS rulename, '' AS devicesignal, '' AS endsignal,
       s.name AS mainsignal, s.warnlevel, coalesce(w.levelname, '') AS warnleveldesc, s.sigtype AS signaltype, s.d5000desc,
       s.remark, s.opinion, '' AS explain, s.point AS yxpoint, s.point2 AS yxpoint2, s.endpoint AS endyxpoint,
       s.mainpoint AS mainyxpoint, s.lightplate, s.delay, s.devtype, s.emssignalid, s.ruleid, '' AS extendarea, s.imported
FROM sig_space s LEFT JOIN space b ON b.spaceid = s.spaceid LEFT JOIN voltage v ON v.volid::text = b.volid
     LEFT JOIN spacetype t ON t.stid = b.stid LEFT JOIN warnlevel w ON w.levelid::text = s.warnlevel
WHERE s.kind = 'YX'
UNION ALL
SELECT 'dev_' || m.sigid, m.sigid, m.staid, m.spaceid, m.deciid, m.idx, m.iflocation, coalesce(v.volname, ''),
       coalesce(t.stname, ''), coalesce(b.stid::text, ''), coalesce(b.spacenum, ''), coalesce(dt.dtname, ''), d.dnname,
       d.switchnum, d.rulename,
       coalesce((SELECT string_agg(x.name, ' ' ORDER BY x.sigid) FROM sig_device e JOIN sig_device x ON x.linkid = e.sigid
                 WHERE e.linkid = m.sigid AND e.kind = 'END' AND x.kind = 'DEV' AND x.name <> ''), ''),
       coalesce((SELECT string_agg(e.name, ' ' ORDER BY e.sigid) FROM sig_device e
                 WHERE e.linkid = m.sigid AND e.kind = 'END' AND e.name <> ''), ''),
       m.name, m.warnlevel, coalesce(w.levelname, ''), m.sigtype, m.d5000desc, m.remark, m.opinion, m.explain, m.point,
       m.point2, m.endpoint, m.mainpoint, m.lightplate, m.delay, m.devtype, m.emssignalid, m.ruleid,
       CASE dt.dtname WHEN '断路器' THEN '开关' WHEN '接地刀闸' THEN '地刀' WHEN '刀闸' THEN '刀闸' ELSE '' END, m.imported
FROM sig_device m JOIN device d ON d.deciid = m.deciid LEFT JOIN space b ON b.spaceid = m.spaceid
     LEFT JOIN voltage v ON v.volid::text = b.volid LEFT JOIN spacetype t ON t.stid = b.stid
     LEFT JOIN devicetype dt ON dt.dtid::text = d.dtid LEFT JOIN warnlevel w ON w.levelid::text = m.warnlevel
WHERE m.kind = 'MAIN';

CREATE VIEW v_yc AS
SELECT q.*, coalesce(v.volname, '') AS voltage, coalesce(t.stname, '') AS spacetype, coalesce(b.stid::text, '') AS spacetypeid,
       coalesce(b.spacenum, '') AS spacename, coalesce(dt.dtname, '') AS devicetype
FROM (SELECT CASE WHEN spaceid = 0 THEN 'sta_' ELSE 'space_' END || sigid AS signalid, sigid, kind, staid, spaceid,
             0 AS deciid, idx AS signalindex, 0 AS iflocation, name AS signalname, unit, overflow, point AS ycpoint,
             d5000desc, remark, opinion, ruleid, warnlevel, imported FROM sig_space WHERE kind = 'YC'
      UNION ALL
      SELECT 'dev_' || sigid, sigid, kind, staid, spaceid, deciid, idx, iflocation, name, unit, overflow, point, d5000desc,
             remark, opinion, ruleid, warnlevel, imported FROM sig_device WHERE kind IN ('YC', 'YCOL')) q
     LEFT JOIN space b ON b.spaceid = q.spaceid LEFT JOIN voltage v ON v.volid::text = b.volid
     LEFT JOIN spacetype t ON t.stid = b.stid LEFT JOIN device d ON d.deciid = q.deciid
     LEFT JOIN devicetype dt ON dt.dtid::text = d.dtid;

-- Columns 0 to 15 in this order: the YK sheet of the export reads them by position.
CREATE VIEW v_yk AS
SELECT q.signalid, q.spaceid, q.endsignal, q.mainsignal, q.deciid, q.signalindex, q.iflocation, q.ykpoint,
       coalesce(b.spacenum, '') AS spacename, coalesce(v.volname, '') AS voltage, coalesce(dt.dtname, '') AS devicetype,
       q.d5000desc, coalesce(b.stid::text, '') AS spacetype, coalesce(t.stname, '') AS stname, q.remark, q.opinion,
       q.sigid, q.staid, q.ruleid, q.imported
FROM (SELECT CASE WHEN k.spaceid = 0 THEN 'sta_' ELSE 'space_' END || k.sigid AS signalid, k.sigid, k.staid, k.spaceid,
             k.name AS endsignal,
             coalesce((SELECT min(c.name) FROM sig_space c WHERE c.kind = 'YKDK' AND c.staid = k.staid
                       AND c.spaceid = k.spaceid), '') AS mainsignal,
             0 AS deciid, k.idx AS signalindex, 0 AS iflocation, k.point AS ykpoint, k.d5000desc, k.remark, k.opinion,
             k.ruleid, k.imported FROM sig_space k WHERE k.kind = 'YK'
      UNION ALL
      SELECT 'dev_' || k.sigid, k.sigid, k.staid, k.spaceid, k.name, coalesce(c.name, ''), k.deciid, k.idx, k.iflocation,
             k.point, k.d5000desc, k.remark, k.opinion, k.ruleid, k.imported
      FROM sig_device k LEFT JOIN sig_device c ON c.sigid = k.linkid WHERE k.kind = 'YK') q
     LEFT JOIN space b ON b.spaceid = q.spaceid LEFT JOIN voltage v ON v.volid::text = b.volid
     LEFT JOIN spacetype t ON t.stid = b.stid LEFT JOIN device d ON d.deciid = q.deciid
     LEFT JOIN devicetype dt ON dt.dtid::text = d.dtid;

CREATE VIEW v_yt AS
SELECT q.*, coalesce(v.volname, '') AS voltage, coalesce(t.stname, '') AS spacetype, coalesce(b.stid::text, '') AS spacetypeid,
       coalesce(b.spacenum, '') AS spacename, coalesce(dt.dtname, '') AS devicetype
FROM (SELECT CASE WHEN spaceid = 0 THEN 'sta_' ELSE 'space_' END || sigid AS signalid, sigid, staid, spaceid, 0 AS deciid,
             idx AS signalindex, 0 AS iflocation, name AS endsignal, '' AS mainsignal, point AS ytpoint, d5000desc, remark,
             opinion, ruleid, imported FROM sig_space WHERE kind = 'YT'
      UNION ALL
      SELECT 'dev_' || sigid, sigid, staid, spaceid, deciid, idx, iflocation, name, template2, point, d5000desc, remark,
             opinion, ruleid, imported FROM sig_device WHERE kind = 'YT') q
     LEFT JOIN space b ON b.spaceid = q.spaceid LEFT JOIN voltage v ON v.volid::text = b.volid
     LEFT JOIN spacetype t ON t.stid = b.stid LEFT JOIN device d ON d.deciid = q.deciid
     LEFT JOIN devicetype dt ON dt.dtid::text = d.dtid;

-- The alarm (GJ) list: the station's alarm signals and the devices' (kind ALERT), one row per signal.
CREATE VIEW v_gj AS
SELECT q.*, coalesce(v.volname, '') AS voltage, coalesce(t.stname, '') AS spacetype, coalesce(b.spacenum, '') AS spacename,
       coalesce(dt.dtname, '') AS devicetype, coalesce(w.levelname, '') AS warnleveldesc
FROM (SELECT CASE WHEN spaceid = 0 THEN 'sta_' ELSE 'space_' END || sigid AS signalid, sigid, staid, spaceid, 0 AS deciid,
             idx AS signalindex, idx, 0 AS iflocation, name AS signalalert, point AS yxpoint, warnlevel, remark, opinion
      FROM sig_space WHERE kind = 'GJ'
      UNION ALL
      SELECT 'dev_' || sigid, sigid, staid, spaceid, deciid, idx, idx, iflocation, name, point, warnlevel, remark, opinion
      FROM sig_device WHERE kind = 'ALERT') q
     LEFT JOIN space b ON b.spaceid = q.spaceid LEFT JOIN voltage v ON v.volid::text = b.volid
     LEFT JOIN spacetype t ON t.stid = b.stid LEFT JOIN device d ON d.deciid = q.deciid
     LEFT JOIN devicetype dt ON dt.dtid::text = d.dtid LEFT JOIN warnlevel w ON w.levelid::text = q.warnlevel;

-- v_yx over the snapshots of a version (versionid).
CREATE VIEW v_ver_yx AS
SELECT s.versionid, CASE WHEN s.spaceid = 0 THEN 'sta_' ELSE 'space_' END || s.sigid AS signalid, s.sigid, s.staid,
       s.spaceid, 0 AS deciid, s.idx AS signalindex, 0 AS iflocation, coalesce(v.volname, '') AS voltage,
       coalesce(t.stname, '') AS spacetype, coalesce(b.stid::text, '') AS spacetypeid, coalesce(b.spacenum, '') AS spacename,
       '' AS devicetype, '' AS devicename, '' AS switchnum, '' AS rulename, '' AS devicesignal, '' AS endsignal,
       s.name AS mainsignal, s.warnlevel, coalesce(w.levelname, '') AS warnleveldesc, s.sigtype AS signaltype, s.d5000desc,
       s.remark, s.opinion, '' AS explain, s.point AS yxpoint, s.point2 AS yxpoint2, s.endpoint AS endyxpoint,
       s.mainpoint AS mainyxpoint, s.lightplate, s.delay, s.devtype, s.emssignalid, s.ruleid, '' AS extendarea, s.imported
FROM ver_sig_space s LEFT JOIN ver_space b ON b.versionid = s.versionid AND b.spaceid = s.spaceid
     LEFT JOIN voltage v ON v.volid::text = b.volid LEFT JOIN spacetype t ON t.stid = b.stid
     LEFT JOIN warnlevel w ON w.levelid::text = s.warnlevel
WHERE s.kind = 'YX'
UNION ALL
SELECT m.versionid, 'dev_' || m.sigid, m.sigid, m.staid, m.spaceid, m.deciid, m.idx, m.iflocation, coalesce(v.volname, ''),
       coalesce(t.stname, ''), coalesce(b.stid::text, ''), coalesce(b.spacenum, ''), coalesce(dt.dtname, ''), d.dnname,
       d.switchnum, d.rulename,
       coalesce((SELECT string_agg(x.name, ' ' ORDER BY x.sigid) FROM ver_sig_device e JOIN ver_sig_device x
                 ON x.versionid = e.versionid AND x.linkid = e.sigid
                 WHERE e.versionid = m.versionid AND e.linkid = m.sigid AND e.kind = 'END' AND x.kind = 'DEV' AND x.name <> ''), ''),
       coalesce((SELECT string_agg(e.name, ' ' ORDER BY e.sigid) FROM ver_sig_device e
                 WHERE e.versionid = m.versionid AND e.linkid = m.sigid AND e.kind = 'END' AND e.name <> ''), ''),
       m.name, m.warnlevel, coalesce(w.levelname, ''), m.sigtype, m.d5000desc, m.remark, m.opinion, m.explain, m.point,
       m.point2, m.endpoint, m.mainpoint, m.lightplate, m.delay, m.devtype, m.emssignalid, m.ruleid,
       CASE dt.dtname WHEN '断路器' THEN '开关' WHEN '接地刀闸' THEN '地刀' WHEN '刀闸' THEN '刀闸' ELSE '' END, m.imported
FROM ver_sig_device m JOIN ver_device d ON d.versionid = m.versionid AND d.deciid = m.deciid
     LEFT JOIN ver_space b ON b.versionid = m.versionid AND b.spaceid = m.spaceid
     LEFT JOIN voltage v ON v.volid::text = b.volid LEFT JOIN spacetype t ON t.stid = b.stid
     LEFT JOIN devicetype dt ON dt.dtid::text = d.dtid LEFT JOIN warnlevel w ON w.levelid::text = m.warnlevel
WHERE m.kind = 'MAIN';
