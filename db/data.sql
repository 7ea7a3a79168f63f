-- Base codes of the renvoza database.
INSERT INTO voltage(volid, volname) VALUES
    (1, '500kV'), (2, '220kV'), (3, '110kV'), (4, '35kV'), (5, '10kV'), (6, '主变'), (7, '其他');
