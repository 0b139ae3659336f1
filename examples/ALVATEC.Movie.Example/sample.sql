-- A small sample catalog for the example, to load after movie_russian.sql.
INSERT INTO picture VALUES (1, 'iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGM4YGAAAALUASE6aDcJAAAAAElFTkSuQmCC');
INSERT INTO channel VALUES
    (1, 'Soviet classics', 'classics', 'genre_video', 'classics.png'),
    (2, 'Tarkovsky', 'tarkovsky', 'genre_playlist', 'tarkovsky.png');
INSERT INTO playlist VALUES
    (1, 'Science fiction', 1, 'tarkovsky-sf'),
    (2, 'Early films', 1, 'tarkovsky-early');
INSERT INTO genre_playlist VALUES ('tarkovsky', 1), ('tarkovsky', 2);
INSERT INTO video VALUES
    ('kd3WP1bMtDQ', 'The Irony of Fate', 'Andrei Myagkov, Barbara Brylska', 'A New Year''s Eve in the wrong Moscow flat.', '3:04:12', 15234, 1, 1),
    ('uMJqKf6JbcA', 'Moscow Does Not Believe in Tears', 'Vera Alentova, Aleksey Batalov', 'Three friends come to Moscow in 1958.', '2:30:05', 9876, 1, 1),
    ('Q3hBLv-HLEc', 'Solaris', 'Donatas Banionis, Natalya Bondarchuk', 'A psychologist is sent to a station above an ocean planet.', '2:46:43', 23456, 0, 1),
    ('TGRDYpCmMcM', 'Stalker', 'Alexander Kaidanovsky', 'A guide leads two men into the Zone.', '2:41:37', 34567, 1, 1),
    ('4Lq8RZ-3bTA', 'Ivan''s Childhood', 'Nikolai Burlyayev', 'A boy scout on the Eastern Front.', '1:34:37', 5432, 1, 1);
INSERT INTO genre_video VALUES
    ('classics', 'kd3WP1bMtDQ'), ('classics', 'uMJqKf6JbcA'),
    ('tarkovsky-sf', 'Q3hBLv-HLEc'), ('tarkovsky-sf', 'TGRDYpCmMcM'),
    ('tarkovsky-early', '4Lq8RZ-3bTA');
