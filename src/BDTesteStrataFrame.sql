-- Schema of the program's database (SQLite). The counters are listed by the level-three editor
-- and maintained by nothing in the program, so three are inserted here.
CREATE TABLE TbLevelOne (
    IdLevelOne INTEGER PRIMARY KEY AUTOINCREMENT,
    NameLevelOne VARCHAR(20) NOT NULL
);

CREATE TABLE TbLevelTwo (
    IdLevelTwo INTEGER PRIMARY KEY AUTOINCREMENT,
    IdLevelOne INTEGER NOT NULL,
    NameLevelTwo VARCHAR(20) NOT NULL,
    Qtde INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE TbLevelThree (
    IdLevelThree INTEGER PRIMARY KEY AUTOINCREMENT,
    IdLevelTwo INTEGER NOT NULL,
    IdCounter INTEGER NOT NULL,
    NameLevelThree VARCHAR(20) NOT NULL
);

CREATE TABLE TbCounter (
    IdCounter INTEGER PRIMARY KEY AUTOINCREMENT,
    Qtde INTEGER NOT NULL DEFAULT 0
);

INSERT INTO TbCounter (Qtde) VALUES (0);
INSERT INTO TbCounter (Qtde) VALUES (0);
INSERT INTO TbCounter (Qtde) VALUES (0);
