-- Base codes and a small rule set of the renvoza database: a 220kV line bay (线路间隔) with its breaker (断路器),
-- whose YX, alarm, YC, YK and YT rules build named signals; transformers and breaker strings with their child bays.
-- The YX and alarm templates of device rules are stored encrypted (stubs/GudUsing.cs, Encryption).

INSERT INTO voltage(volid, volname) VALUES
    (11, '500kV'), (12, '220kV'), (13, '110kV'), (15, '35kV'), (16, '10kV'), (20, '主变'), (21, '其他');

INSERT INTO line(lineid, linename) VALUES (1, '双母线'), (2, '单母线分段'), (3, '内桥');

INSERT INTO stationtype(sttypeid, sttypename) VALUES (1, '常规'), (2, '智能');

INSERT INTO spacetype(stid, stname, kind) VALUES
    (30, '线路间隔', ''), (31, '母联间隔', ''),
    (40, '主变', 'main'), (41, '主变本体', 'son'), (42, '主变高压侧', 'son'), (43, '主变中压侧', 'son'), (44, '主变低压侧', 'son'),
    (50, '串', 'chuan'), (51, '边开关', 'son'), (52, '中开关', 'son'),
    (60, '站用变间隔', 'qt'), (99, '未划归间隔', '');

INSERT INTO spacetype_vol(stid, volid, lineid) VALUES (30, '12', '0'), (31, '12', '0'), (30, '13', '0');

INSERT INTO main_son(volid, lineid, stid, ord) VALUES ('20', '0', 41, 1), ('20', '0', 42, 2), ('20', '0', 43, 3), ('20', '0', 44, 4);

INSERT INTO devicetype(dtid, dtname, dt) VALUES (368, '断路器', '368'), (6, '线路保护', '6'), (392, '主变本体', '392');

INSERT INTO spacetype_dev(stid, volid, lineid, attr, smart, dtid, isonline, ord, nametemplate) VALUES
    ('30', '0', '0', '0', '0', '368', '1', 1, '{间隔编号}断路器'),
    ('30', '0', '0', '0', '0', '6', '0', 2, '{间隔编号}线路保护'),
    ('51', '0', '0', '0', '0', '368', '0', 1, '{开关编号}断路器'),
    ('52', '0', '0', '0', '0', '368', '0', 1, '{开关编号}断路器'),
    ('41', '0', '0', '0', '0', '392', '0', 1, '{主变编号}本体');

INSERT INTO signaltype(sigtypeid, sigtypename) VALUES (1, '事故'), (2, '异常'), (3, '变位'), (4, '越限'), (5, '告知');

INSERT INTO warnlevel(levelid, levelname) VALUES (1, '一级'), (2, '二级'), (3, '三级');

INSERT INTO rule_config(placeholder, datakey) VALUES
    ('{间隔编号}', 'SpaceNum'), ('{电压}', 'Voltage'), ('{开关编号}', 'Switch'), ('{设备编号}', 'DevNum'),
    ('{设备型号}', 'DevModel'), ('{母线}', 'Generatrix2'), ('{主变编号}', 'MainNum'), ('{主变电压}', 'MainVol');

INSERT INTO devmod_other(otherid, dt, devmodid, volid, stid, groupkey) VALUES
    ('1', '368', '0', '0', '0', ''), ('1', '368', '368', '0', '0', ''),
    ('11', '368', '0', '0', '0', '操作机构'), ('21', '392', '0', '0', '0', '冷却方式');

-- Principle options; a voltage adds the principle rules of that voltage (prinvolid of rule_device).
INSERT INTO principle(prinid, otherid, prinname, groupkey, volid) VALUES
    (1, '11', '断路器弹簧机构', '操作机构', ''), (2, '11', '断路器液压机构', '操作机构', '12'),
    (3, '21', '强油循环', '冷却方式', ''), (4, '21', '自然油循环', '冷却方式', '');
ALTER SEQUENCE principle_prinid_seq RESTART WITH 101;

INSERT INTO rule_space(ruleid, volid, stid, template, signum, content, model, sigtype, signalcode) VALUES
    (1, '12', '30', '{电压}{间隔编号}线路保护动作', '1', '保护动作', 'BH', '1', '{间隔编号}_01'),
    (2, '12', '30', '{电压}{间隔编号}控制回路断线', '2', '控制回路断线', 'KZ', '2', '{间隔编号}_02');
-- Station-level standard signals.
INSERT INTO rule_space(ruleid, kind, volid, stid, template, model, sigtype, signalcode) VALUES
    (3, 'STA', '0', '0', '全站事故总信号', 'SG', '1', 'STA_01');
ALTER SEQUENCE rule_space_ruleid_seq RESTART WITH 101;

INSERT INTO rule_device(ruleid, kind, dt, otherid, prinvolid, template, sigtype, warnlevel, parentruleid, template2, remark) VALUES
    (1, 'MAIN', '368', '1', '', 'U98m5GKiV51SrS/OGAnCJv56qHX1AtxXsFyWWJ8=', '3', '3', NULL, '', '断路器分合'),
    (2, 'END', '368', '1', '', 'U98m5GKiV51SrS/OGAnCJv56qHX1AtxWnHW8cpY=', '3', '', 1, '', ''),
    (3, 'DEV', '368', '1', '', 'U94e1lyiRI5BvjzdCxrSMM1FnWI=', '3', '', 2, '', ''),
    (4, 'ORI', '368', '1', '', 'U94e1lyiRI5BvjzdCxrSMM1FnWLhAdJaglo=', '3', '', 3, '', ''),
    (5, 'ALERT', '368', '1', '', 'U94e1lyiRI5BvjzdCxrRLf92m1/fKsJFqGatSIwM2AY=', '2', '2', NULL, '', ''),
    (6, 'YC', '368', '1', '', '{设备编号}电流', '4', '', NULL, '', ''),
    (7, 'YKDK', '368', '1', '', '{间隔编号}', '', '', NULL, '', ''),
    (8, 'YK', '368', '1', '', '{设备编号}遥控', '', '', 7, '', ''),
    (9, 'YT', '368', '1', '', '{设备编号}档位调节', '', '', NULL, '{设备编号}档位', ''),
    (10, 'YCOL', '368', '1', '', '{设备编号}SF6压力', '4', '', NULL, '', ''),
    (11, 'MAIN', '368', '0', '12', 'U98m5GKiV51SrS/OGAnCJv56qHX1AtxVvWWtULIx4g2IMu1xiW0=', '2', '2', NULL, '', '液压机构');
ALTER SEQUENCE rule_device_ruleid_seq RESTART WITH 101;

INSERT INTO d5000_config(kind, otherid, volid, stid, stavol, token, replacement) VALUES
    ('SPACE', '0', '12', '30', '0', '{电压}{间隔编号}', '{地区}.{站名}/{电压}.{间隔编号}'),
    ('DEVICE', '1', '0', '0', '0', '{间隔编号}断路器', '{地区}.{站名}/{电压}.{间隔编号}断路器&&{地区}.{站名}/{电压}.{间隔编号}断路器就地');

-- Carding: the breaker's position signals by card key, replaced characters, names counted as the same.
INSERT INTO carding_key(desckey, cardkey) VALUES ('断路器分合', '%断路器%合位'), ('断路器分合', '%断路器%分位');
INSERT INTO carding_replace(search, replacement) VALUES ('开关', '断路器'), ('闸刀', '刀闸');
INSERT INTO signal_similar(word, synonym) VALUES ('控制回路断线', '控回断线');
