-- Word prediction dictionaries: one per language (0 French, 1 German, 2 English, 3 Italian),
-- their words with a weight (balancing), and the words that follow a word.
BEGIN;
CREATE TABLE dictionnary (number INTEGER PRIMARY KEY, name TEXT NOT NULL);
CREATE TABLE word (number INTEGER PRIMARY KEY, dictionnary INTEGER NOT NULL REFERENCES dictionnary (number),
    text TEXT NOT NULL, balancing INTEGER NOT NULL DEFAULT 1, flag TEXT NOT NULL DEFAULT 'I');
CREATE TABLE relationship (firstWord INTEGER NOT NULL REFERENCES word (number),
    lastWord INTEGER NOT NULL REFERENCES word (number), balancing INTEGER NOT NULL DEFAULT 1);

INSERT INTO dictionnary (number, name) VALUES (0, 'Français'), (1, 'Deutsch'), (2, 'English'), (3, 'Italiano');

INSERT INTO word (number, dictionnary, text, balancing) VALUES
    (1, 0, 'bonjour', 9), (2, 0, 'bon', 7), (3, 0, 'bonne', 8), (4, 0, 'bonsoir', 5),
    (5, 0, 'journée', 6), (6, 0, 'soirée', 4), (7, 0, 'nuit', 3), (8, 0, 'je', 9), (9, 0, 'suis', 8),
    (20, 1, 'guten', 9), (21, 1, 'gut', 8), (22, 1, 'Tag', 7), (23, 1, 'Morgen', 6), (24, 1, 'Abend', 5),
    (40, 2, 'good', 9), (41, 2, 'go', 8), (42, 2, 'going', 7), (43, 2, 'morning', 6), (44, 2, 'evening', 5),
    (45, 2, 'night', 4), (46, 2, 'thank', 8), (47, 2, 'you', 9),
    (60, 3, 'buongiorno', 9), (61, 3, 'buona', 8), (62, 3, 'buon', 7), (63, 3, 'sera', 6), (64, 3, 'giorno', 5),
    (65, 3, 'notte', 4);

INSERT INTO relationship (firstWord, lastWord, balancing) VALUES
    (3, 5, 9), (3, 6, 6), (3, 7, 3), (8, 9, 9),
    (20, 22, 9), (20, 23, 7), (20, 24, 5),
    (40, 43, 9), (40, 44, 6), (40, 45, 3), (46, 47, 9),
    (61, 63, 9), (61, 65, 5), (62, 64, 9);
COMMIT;
