-- The catalog of ALVATEC Movie: the tables that the DALs read.
-- genre names the table that holds a channel's items: 'genre_playlist' or 'genre_video'.
CREATE TABLE channel (
    id INTEGER PRIMARY KEY,
    name TEXT NOT NULL,
    genre_id TEXT NOT NULL,
    genre TEXT NOT NULL,
    picture_name TEXT NOT NULL
);
CREATE TABLE genre_playlist (
    genre_id TEXT NOT NULL,
    playlist_id INTEGER NOT NULL
);
CREATE TABLE genre_video (
    genre_id TEXT NOT NULL,
    video_id TEXT NOT NULL
);
-- genre_id: the genre_video group of the playlist's videos
CREATE TABLE playlist (
    id INTEGER PRIMARY KEY,
    name TEXT NOT NULL,
    picture_id INTEGER NOT NULL,
    genre_id TEXT NOT NULL
);
-- id: the YouTube id; is_mobile_view: 1 when the video plays on the phone
CREATE TABLE video (
    id TEXT PRIMARY KEY,
    name TEXT NOT NULL,
    actor TEXT NOT NULL DEFAULT '',
    describe TEXT NOT NULL DEFAULT '',
    duration TEXT NOT NULL,
    view INTEGER NOT NULL DEFAULT 0,
    is_mobile_view INTEGER NOT NULL DEFAULT 1,
    picture_id INTEGER NOT NULL
);
CREATE TABLE picture (
    id INTEGER PRIMARY KEY,
    base64 TEXT NOT NULL
);
