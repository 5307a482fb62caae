-- Schema and seed data of the program's database, run once when the database file does not exist.
-- LangNo follows ST_Display.LanguageEnum; LangOrder is the order in which the Display page lists them.
CREATE TABLE Language (
    LangNo    INTEGER PRIMARY KEY,
    LangCode  TEXT NOT NULL UNIQUE,
    LangOrder INTEGER NOT NULL
);
INSERT INTO Language (LangNo, LangCode, LangOrder) VALUES
    (1, 'en', 1), (6, 'fr', 2), (4, 'de', 3), (2, 'es', 4), (7, 'sl', 5),
    (5, 'fi', 6), (3, 'sv', 7), (8, 'ro', 8), (9, 'nl', 9), (10, 'tr', 10);

-- Glucose unit and target range of each language.
CREATE TABLE ReferenceValue (
    LangNo      INTEGER PRIMARY KEY REFERENCES Language (LangNo),
    GlucoseUnit TEXT NOT NULL,
    TargetLow   REAL NOT NULL,
    TargetHigh  REAL NOT NULL
);
INSERT INTO ReferenceValue (LangNo, GlucoseUnit, TargetLow, TargetHigh) VALUES
    (1, 'mg/dL', 70, 180), (6, 'mg/dL', 70, 180), (4, 'mg/dL', 70, 180), (2, 'mg/dL', 70, 180),
    (7, 'mmol/L', 3.9, 10), (5, 'mmol/L', 3.9, 10), (3, 'mmol/L', 3.9, 10), (8, 'mg/dL', 70, 180),
    (9, 'mmol/L', 3.9, 10), (10, 'mg/dL', 70, 180);

-- DateFormat '0' month-day-year, '1' year-month-day; TimeFormat '0' 24-hour, '1' 12-hour;
-- WeightUnit eUnitWeight (0 kg, 1 pound); HeightUnit eUnitHeight (0 cm, 1 inch).
CREATE TABLE UserProfile (
    UserNo     INTEGER PRIMARY KEY,
    LangNo     INTEGER NOT NULL REFERENCES Language (LangNo),
    DateFormat TEXT NOT NULL,
    TimeFormat TEXT NOT NULL,
    ActiveQC   INTEGER NOT NULL,
    WeightUnit INTEGER NOT NULL,
    HeightUnit INTEGER NOT NULL
);
INSERT INTO UserProfile (UserNo, LangNo, DateFormat, TimeFormat, ActiveQC, WeightUnit, HeightUnit) VALUES
    (1, 1, '0', '0', 0, 1, 1);
