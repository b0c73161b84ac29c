CREATE TABLE IF NOT EXISTS public."Customers" (
    "Id" serial PRIMARY KEY,
    name text, username text, password text, email text,
    age integer NOT NULL,
    "secretQuestion" text, "secretAnswer" text, path text
);
CREATE TABLE IF NOT EXISTS public."Admins" ("Id" serial PRIMARY KEY, email text);
CREATE TABLE IF NOT EXISTS public."LatestProjects" (
    "Id" serial PRIMARY KEY, "trainId" text, category text, "imageName" text
);
