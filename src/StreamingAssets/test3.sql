CREATE TABLE level (name INTEGER, lock INTEGER, star INTEGER, level INTEGER);
INSERT INTO level VALUES (-1, 1, 0, -1), (1, 1, 0, 1), (2, 0, 0, 2);

CREATE TABLE minorlevel (name TEXT, id INTEGER, level INTEGER, lock INTEGER, star INTEGER, majorhurdles INTEGER);
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 60)
INSERT INTO minorlevel SELECT '第' || i || '关_Level ' || i, i, i, i = 1, 0, 1 FROM n;
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 40)
INSERT INTO minorlevel SELECT '第' || i || '关_Level ' || i, 60 + i, i, i = 1, 0, 2 FROM n;
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 10)
INSERT INTO minorlevel SELECT '第' || i || '关_Level ' || i, 100 + i, i, i = 1, 0, -1 FROM n;

CREATE TABLE illustratedHandbook (id INTEGER, name TEXT, picture TEXT, text_zh TEXT, state INTEGER, gold INTEGER, text_en TEXT, note TEXT);
WITH RECURSIVE n(i) AS (SELECT 0 UNION ALL SELECT i + 1 FROM n WHERE i < 32)
INSERT INTO illustratedHandbook SELECT i, 'entry_' || i, 'entry', '成就' || i, 0, 10, 'Achievement ' || i, '+10' FROM n;

CREATE TABLE publicmaterials (id INTEGER, name TEXT, type INTEGER, activated INTEGER, price INTEGER, picture TEXT, path TEXT, number INTEGER);
INSERT INTO publicmaterials VALUES
 (1, 'hand 0', 1, 2, 0, 'hand_0', '1', 0), (2, 'hand 1', 1, 1, 100, 'hand_1', '1', 1), (3, 'hand 2', 1, 1, 200, 'hand_2', '1', 2),
 (4, 'meat 0', 2, 2, 0, 'rope_0', '2', 0), (5, 'meat 1', 2, 1, 100, 'rope_1', '2', 1), (6, 'meat 2', 2, 1, 200, 'rope_2', '2', 2),
 (7, 'person 0', 3, 2, 0, 'person_0', '3', 0), (8, 'person 1', 3, 1, 100, 'person_1', '3', 1), (9, 'person 2', 3, 1, 200, 'person_2', '3', 2);
