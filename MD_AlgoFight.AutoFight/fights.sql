-- The AutoFight database: one cards row per GameData.Cards entry, same order and id, with the
-- stats as Card holds them after its validation. Build it with: sqlite3 fights.db < fights.sql
CREATE TABLE cards (
    id INTEGER PRIMARY KEY,
    name TEXT NOT NULL,
    power INTEGER NOT NULL,
    attack INTEGER NOT NULL,
    armor INTEGER NOT NULL,
    damage INTEGER NOT NULL,
    mitigation INTEGER NOT NULL,
    played INTEGER NOT NULL DEFAULT 0,
    victory INTEGER NOT NULL DEFAULT 0,
    defeat INTEGER NOT NULL DEFAULT 0,
    draw INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE fights (
    id INTEGER PRIMARY KEY,
    c1id INTEGER NOT NULL,
    c1multiplier INTEGER NOT NULL,
    c2id INTEGER NOT NULL,
    c2multiplier INTEGER NOT NULL,
    winner INTEGER NOT NULL,
    loser INTEGER NOT NULL,
    damage INTEGER NOT NULL,
    blocked INTEGER NOT NULL
);

INSERT INTO cards (id, name, power, attack, armor, damage, mitigation, played, victory, defeat, draw) VALUES
    (1, 'Squire', 6, 9, 9, 100, 27, 0, 0, 0, 0),
    (2, 'Archer', 6, 12, 6, 180, 18, 0, 0, 0, 0),
    (3, 'Guardian', 6, 6, 12, 70, 30, 0, 0, 0, 0),
    (4, 'Assassin', 5, 17, 2, 290, 6, 0, 0, 0, 0),
    (5, 'Knight', 5, 2, 17, 30, 53, 0, 0, 0, 0),
    (6, 'Mage', 10, 8, 6, 90, 18, 0, 0, 0, 0),
    (7, 'Berserker', 8, 14, 2, 200, 6, 0, 0, 0, 0),
    (8, 'Paladin', 8, 4, 12, 50, 24, 0, 0, 0, 0),
    (9, 'Monk', 7, 8, 9, 90, 27, 0, 0, 0, 0),
    (10, 'Golem', 9, 3, 12, 40, 21, 0, 0, 0, 0);
