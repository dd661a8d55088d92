-- Схема базы данных pr13 и примерные данные.
-- Загрузка: psql -d postgres -f src/database.sql

DROP TABLE IF EXISTS teachers_courses, courses, teachers, users, genders;

CREATE TABLE genders (
    id serial PRIMARY KEY,
    gender text NOT NULL
);

CREATE TABLE users (
    id_user serial PRIMARY KEY,
    login text NOT NULL UNIQUE,
    password text NOT NULL,
    id_role integer NOT NULL
);

CREATE TABLE teachers (
    id serial PRIMARY KEY,
    id_user integer NOT NULL UNIQUE REFERENCES users (id_user),
    surname text,
    name text,
    patronymic text,
    email text,
    phone text,
    id_gender integer NOT NULL REFERENCES genders (id),
    birthdate date
);

CREATE TABLE courses (
    id serial PRIMARY KEY,
    course text
);

CREATE TABLE teachers_courses (
    id_teacher integer NOT NULL REFERENCES teachers (id),
    id_course integer NOT NULL REFERENCES courses (id),
    hours integer,
    PRIMARY KEY (id_teacher, id_course)
);

INSERT INTO genders (gender) VALUES ('Мужской'), ('Женский');

-- Роль 2 - преподаватель, роль 1 - администратор.
INSERT INTO users (login, password, id_role) VALUES
    ('teacher', 'teacher', 2),
    ('admin', 'admin', 1);

INSERT INTO teachers (id_user, surname, name, patronymic, email, phone, id_gender, birthdate) VALUES
    (1, 'Иванова', 'Мария', 'Петровна', 'ivanova@mail.ru', '89001234567', 2, '1985-03-15');

INSERT INTO courses (course) VALUES
    ('Основы программирования'),
    ('Базы данных'),
    ('Веб-разработка'),
    ('Компьютерная графика');

INSERT INTO teachers_courses (id_teacher, id_course, hours) VALUES
    (1, 1, 36),
    (1, 2, 72),
    (1, 3, 144);
