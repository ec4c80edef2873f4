-- One sample job, J26-0001 of branch PKG with sub-job 001, and the company profile.
INSERT INTO JOBFILE VALUES ('J26-0001', 'PKG', 'EXPORT', 'Tanjung Steel Works Sdn Bhd', 'TSW01', 'PRI02', 'OFA03',
    'TSW/PKG 1-40', 'STEEL PIPES ', ' IN BUNDLES', 'WESTPORT', 'Keep dry', 'AHMAD', '2026-11-02', '2026-11-20');
INSERT INTO JCOMBINE VALUES ('J26-0001', 'PKG', '001', 18250.5, 'KG', 32.4, 'M3');
INSERT INTO SEAFILE VALUES ('J26-0001', 'PKG', '001', '9V7734', 'MV SEA ORCHID', '112E', '2026-11-15', 'SCN2611150',
    'MYPKG', 'SGSIN', 'MYTPP');
INSERT INTO JOBTRD VALUES
    ('J26-0001', 'PKG', '001', '1', 'Tanjung Steel Works Sdn Bhd', 'Lot 12, Jalan Industri 3', 'Kawasan Perindustrian Pulau Indah', '42920 Port Klang', 'Selangor'),
    ('J26-0001', 'PKG', '001', '2', 'Pacific Rim Imports Pte Ltd', '8 Jurong Port Road', '#04-11', 'Singapore 619104', 'Singapore'),
    ('J26-0001', 'PKG', '001', '3', 'Orient Freight Agencies', '21 Harbour Street', 'Level 2', 'Singapore 049435', 'Singapore');
INSERT INTO JCONTAINE VALUES ('J26-0001', 'PKG', 'TGHU1234567', 'SL-001122'), ('J26-0001', 'PKG', 'MSKU7654321', 'SL-001123');
INSERT INTO dbo.PORT VALUES ('MYPKG', 'Port Klang'), ('SGSIN', 'Singapore'), ('MYTPP', 'Tanjung Pelepas');
-- 'Seri Pelabuhan Logistics (M'sia) Sdn Bhd' encoded.
INSERT INTO dbo.PROFILE VALUES ('@', '$6C: !6=23F92? {@8:DE:4D W|VD:2X $5? q95');
