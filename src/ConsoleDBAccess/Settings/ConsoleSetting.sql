CREATE TABLE tabLoginPPS (LoginUserId TEXT, LoginPpsType INTEGER, LoginUserName TEXT, LoginUserPW TEXT, SysLoginUserCreateDateTime TEXT, SysLastestLoginDateTime TEXT);
CREATE TABLE TabConnectionType (ConnectionType INTEGER);
CREATE TABLE TabEthernetSetting (IP TEXT, Port INTEGER);
CREATE TABLE TabUSBSetting (IP TEXT, Port INTEGER);
CREATE TABLE tabVoiceRecordSetting (VoiceRecordDefault INTEGER);
CREATE TABLE tabVoiceCallSetting (CallTimeLimit INTEGER, HangTime INTEGER);
CREATE TABLE tabUserDataPath (PathType INTEGER, CustomPath TEXT);
CREATE TABLE tabPwdControlGlobal (ResetTimeDur INTEGER, TotalErrorCount INTEGER);
CREATE TABLE tabPwdControlUser (Type INTEGER, ResetTimeStamp TEXT, CurrentErrorInputCount INTEGER);

INSERT INTO TabConnectionType (ConnectionType) VALUES (1);
INSERT INTO TabEthernetSetting (IP, Port) VALUES ('', 0);
INSERT INTO TabUSBSetting (IP, Port) VALUES ('', 0);
INSERT INTO tabVoiceRecordSetting (VoiceRecordDefault) VALUES (0);
INSERT INTO tabVoiceCallSetting (CallTimeLimit, HangTime) VALUES (0, 0);
INSERT INTO tabUserDataPath (PathType, CustomPath) VALUES (0, '');
INSERT INTO tabPwdControlUser (Type, ResetTimeStamp, CurrentErrorInputCount) VALUES (0, '', 0);
