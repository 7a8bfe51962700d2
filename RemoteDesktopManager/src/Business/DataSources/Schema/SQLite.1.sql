-- Schema version 1 of a SQLite data source.
CREATE TABLE IF NOT EXISTS DatabaseInfo (Version INTEGER NOT NULL, ChangeStamp INTEGER NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS Connections (ID TEXT NOT NULL PRIMARY KEY, Name TEXT NOT NULL, GroupName TEXT NOT NULL, ConnectionType TEXT NOT NULL, Data TEXT NOT NULL, Updated TEXT NOT NULL);
CREATE INDEX IF NOT EXISTS IX_Connections_GroupName ON Connections (GroupName);
CREATE TABLE IF NOT EXISTS Attachments (ID TEXT NOT NULL PRIMARY KEY, ConnectionID TEXT NOT NULL, IsPrivate INTEGER NOT NULL, PrivateSubType TEXT NOT NULL, Filename TEXT NOT NULL, Data BLOB);
CREATE INDEX IF NOT EXISTS IX_Attachments_ConnectionID ON Attachments (ConnectionID);
CREATE TABLE IF NOT EXISTS ConnectionLog (ID TEXT NOT NULL PRIMARY KEY, Action TEXT NOT NULL, ConnectionID TEXT NOT NULL, ConnectionName TEXT, GroupName TEXT, ConnectionType TEXT, RepositoryID TEXT, Message TEXT, Username TEXT, LoggedUserName TEXT, ConnectionUsername TEXT, MachineName TEXT, StartDateTime TEXT, EndDateTime TEXT, SessionID TEXT NOT NULL, Prompt TEXT, TicketNumber TEXT, OpenMode TEXT, IsEmbedded INTEGER NOT NULL, SupportClose INTEGER NOT NULL);
CREATE INDEX IF NOT EXISTS IX_ConnectionLog_ConnectionID ON ConnectionLog (ConnectionID);
CREATE INDEX IF NOT EXISTS IX_ConnectionLog_SessionID ON ConnectionLog (SessionID);
CREATE TABLE IF NOT EXISTS DataSourceSettings (ID INTEGER NOT NULL PRIMARY KEY, Data TEXT);
CREATE TABLE IF NOT EXISTS UserSettings (UserName TEXT NOT NULL PRIMARY KEY, Data TEXT);
