-- PostgreSQL schema of the server data layer (SyvaRex.Server.Data) and the news module
-- (NewsWeb.Server.Data.News). Ids are identity (serial) columns; Version is NHibernate's version.

CREATE TABLE SystemObjects (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    Name varchar(500) NOT NULL UNIQUE,
    Description varchar(200),
    LockType integer NOT NULL DEFAULT 0,
    SystemObjectType integer NOT NULL
);

CREATE TABLE SystemRoles (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    Name varchar(200) NOT NULL
);

CREATE TABLE SystemUsers (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    Username varchar(250) NOT NULL UNIQUE,
    Password varchar(250),
    FirstName varchar(200),
    LastName varchar(200),
    Email varchar(200),
    IsSuperuser boolean NOT NULL DEFAULT false,
    AuthenticationType integer NOT NULL DEFAULT 0
);

CREATE TABLE SystemUsersInRoles (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    IdSystemUser integer NOT NULL REFERENCES SystemUsers(Id),
    IdSystemRole integer NOT NULL REFERENCES SystemRoles(Id)
);

CREATE TABLE SystemPermissions (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    IdSystemRole integer NOT NULL REFERENCES SystemRoles(Id),
    IdSystemObject integer NOT NULL REFERENCES SystemObjects(Id),
    OperationType integer NOT NULL
);

CREATE TABLE ClientSessions (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    IdSystemUser integer NOT NULL REFERENCES SystemUsers(Id)
);

CREATE TABLE SystemObjectLocks (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    IdObjectInstance varchar(100) NOT NULL,
    LockBegin timestamp NOT NULL,
    IdSystemUser integer NOT NULL REFERENCES SystemUsers(Id),
    IdSystemObject integer NOT NULL REFERENCES SystemObjects(Id),
    IdClientSession integer REFERENCES ClientSessions(Id)
);

CREATE TABLE SystemObjectLockHistory (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    IdObjectInstance varchar(100) NOT NULL,
    LockBegin timestamp NOT NULL,
    LockEnd timestamp,
    IdSystemUser integer NOT NULL REFERENCES SystemUsers(Id),
    IdSystemObject integer NOT NULL REFERENCES SystemObjects(Id),
    IdClientSession integer REFERENCES ClientSessions(Id)
);

CREATE TABLE ApplicationSettingGroups (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    Name varchar(500) NOT NULL UNIQUE,
    FriendlyName varchar(200),
    Description varchar(500)
);

CREATE TABLE ApplicationSettings (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    IdApplicationSettingGroup integer NOT NULL REFERENCES ApplicationSettingGroups(Id),
    Name varchar(200) NOT NULL,
    FriendlyName varchar(200),
    Description varchar(500),
    SettingValue varchar(1000)
);

CREATE TABLE UserSettingGroups (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    Name varchar(500) NOT NULL UNIQUE,
    FriendlyName varchar(200),
    Description varchar(500)
);

CREATE TABLE UserSettings (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    IdUserSettingGroup integer NOT NULL REFERENCES UserSettingGroups(Id),
    Name varchar(200) NOT NULL,
    FriendlyName varchar(200),
    Description varchar(500),
    DefaultValue varchar(1000)
);

CREATE TABLE UserSettingValues (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    IdUserSetting integer NOT NULL REFERENCES UserSettings(Id),
    IdSystemUser integer NOT NULL REFERENCES SystemUsers(Id),
    SettingValue varchar(1000)
);

CREATE TABLE NewsCategories (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    Code varchar(10) NOT NULL,
    Name varchar(100) NOT NULL
);

CREATE TABLE NewsItems (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    Title varchar(400) NOT NULL,
    Summary text NOT NULL,
    Description text NOT NULL,
    DatePosted timestamp NOT NULL,
    IsActive boolean NOT NULL DEFAULT false,
    IdNewsCategory integer NOT NULL REFERENCES NewsCategories(Id)
);

CREATE TABLE NewsSubscriptions (
    Id serial PRIMARY KEY,
    Version integer NOT NULL DEFAULT 0,
    IdNewsCategory integer NOT NULL REFERENCES NewsCategories(Id),
    IdSystemUser integer NOT NULL REFERENCES SystemUsers(Id)
);
