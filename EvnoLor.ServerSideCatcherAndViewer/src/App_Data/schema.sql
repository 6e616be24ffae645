CREATE TABLE CommandCodes (ID INTEGER PRIMARY KEY, ShortName TEXT, Description TEXT);
CREATE TABLE DialogBoxCodes (ID INTEGER PRIMARY KEY, ShortName TEXT, Description TEXT);
CREATE TABLE HelpTopics (ID INTEGER PRIMARY KEY, ShortName TEXT, Description TEXT);
CREATE TABLE Users (GUID UNIQUEIDENTIFIER PRIMARY KEY, InstallationDate DATETIME);
CREATE TABLE HelpTopicAccesses (ID INTEGER PRIMARY KEY, UserGUID UNIQUEIDENTIFIER, HelpTopicReferenced INT, AdditionalData INTEGER, DateTimeEntered DATETIME);
CREATE TABLE CommandAccesses (ID INTEGER PRIMARY KEY, UserGUID UNIQUEIDENTIFIER, CommandReferenced INT, CommandSource INT, AdditionalData INTEGER, DateTimeEntered DATETIME);
CREATE TABLE DialogAccesses (ID INTEGER PRIMARY KEY, UserGUID UNIQUEIDENTIFIER, DialogReferenced INT, DialogResult INT, AdditionalData INTEGER, DateTimeEntered DATETIME);
INSERT INTO HelpTopics VALUES (0, 'Home', 'Start page'), (1, 'UpperLeft', 'Upper left'), (2, 'LowerLeft', 'Lower left'),
  (3, 'UpperRight', 'Upper right'), (4, 'LowerRight', 'Lower right'), (6, 'DialogFind', 'Find dialog'),
  (7, 'DialogReplace', 'Replace dialog'), (8, 'DialogToolsOptions', 'Tools options dialog');
