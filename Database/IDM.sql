-- IDM database for MariaDB (standing in for SQL Server), loaded by start.sh into a fresh database named dbo,
-- so that both `EmployeeList` and `dbo.IUDEmployee` resolve. Procedure parameters carry the names that the
-- repositories add; inside the procedures every column is qualified, since a parameter shadows a column.
-- Dates that repositories pass as DateTime.Now.ToString() are taken as text and NOW() is stored.

CREATE TABLE ApprovalStatus (Id INT PRIMARY KEY, Name VARCHAR(50) NOT NULL);
CREATE TABLE ActiveDirectory (Id BIGINT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(100) NOT NULL, DomainName VARCHAR(100) NOT NULL,
    DistinguishedName VARCHAR(255) NOT NULL, CompanyId BIGINT NOT NULL, SaasId BIGINT NOT NULL);
CREATE TABLE EmployeeType (Id BIGINT PRIMARY KEY, Name VARCHAR(100) NOT NULL, CompanyId BIGINT NOT NULL, SaasId BIGINT NOT NULL);
CREATE TABLE EmployeeSubType (Id BIGINT PRIMARY KEY, Name VARCHAR(100) NOT NULL, CompanyId BIGINT NOT NULL, SaasId BIGINT NOT NULL);
CREATE TABLE Entitlement (Id BIGINT PRIMARY KEY, Name VARCHAR(100) NOT NULL, CompanyId BIGINT NOT NULL, SaasId BIGINT NOT NULL);
CREATE TABLE Department (Id BIGINT AUTO_INCREMENT PRIMARY KEY, ParentId BIGINT NOT NULL DEFAULT 0, Name VARCHAR(100) NOT NULL,
    Remarks VARCHAR(500), DomainName VARCHAR(100), OUPath VARCHAR(500), CompanyId BIGINT NOT NULL, SaasId BIGINT NOT NULL,
    Createdby BIGINT, CreatedDate DATETIME, Modifiedby BIGINT, ModifiedDate DATETIME, IsActive TINYINT NOT NULL DEFAULT 1);
CREATE TABLE EmployeeRole (Id BIGINT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(100) NOT NULL, Remarks VARCHAR(500),
    CompanyId BIGINT NOT NULL, SaasId BIGINT NOT NULL, Createdby BIGINT, CreatedDate DATETIME, Modifiedby BIGINT,
    ModifiedDate DATETIME, IsActive TINYINT NOT NULL DEFAULT 1);
CREATE TABLE Document (Id BIGINT PRIMARY KEY, Name VARCHAR(100) NOT NULL, Title VARCHAR(100) NOT NULL, TargetName VARCHAR(50),
    RouteUrl VARCHAR(200) NOT NULL, Icon VARCHAR(50), MenuId BIGINT NOT NULL, CompanyId BIGINT NOT NULL, SaasId BIGINT NOT NULL);
CREATE TABLE RolePrivilege (Id BIGINT AUTO_INCREMENT PRIMARY KEY, RoleId BIGINT NOT NULL, DocumentId BIGINT NOT NULL,
    IsAdd TINYINT NOT NULL, IsEdit TINYINT NOT NULL, IsDelete TINYINT NOT NULL, IsView TINYINT NOT NULL,
    CompanyId BIGINT NOT NULL, SaasId BIGINT NOT NULL, Createdby BIGINT, CreatedDate DATETIME, UNIQUE (RoleId, DocumentId));
CREATE TABLE RolePrivilegeXml (Id BIGINT AUTO_INCREMENT PRIMARY KEY, XmlString LONGTEXT NOT NULL, CreatedDate DATETIME);
CREATE TABLE Employee (Id BIGINT AUTO_INCREMENT PRIMARY KEY, FirstName VARCHAR(100) NOT NULL, MiddleName VARCHAR(100),
    LastName VARCHAR(100), TypeId BIGINT NOT NULL, SubTypeId BIGINT NOT NULL, JoiningDate DATETIME NOT NULL,
    TerminationDate DATETIME, Period VARCHAR(50), ManagerId BIGINT NOT NULL DEFAULT 0, DeptId BIGINT NOT NULL,
    RoleId BIGINT NOT NULL, Mobile VARCHAR(20), Phone VARCHAR(20), CprNo BIGINT NOT NULL DEFAULT 0, Email VARCHAR(200),
    FileShareComments VARCHAR(500), FileShareApprove VARCHAR(500), FileShareDeny VARCHAR(500), StatusId INT,
    WebSiteAccess VARCHAR(500), Facebook VARCHAR(100), Twitter VARCHAR(100), Youtube VARCHAR(100), HrSubmitter VARCHAR(100),
    Remarks VARCHAR(500), ApprovalStatusId INT NOT NULL DEFAULT 0, CompanyId BIGINT NOT NULL, SaasId BIGINT NOT NULL,
    Createdby BIGINT, CreatedDate DATETIME, Modifiedby BIGINT, ModifiedDate DATETIME, IsActive TINYINT NOT NULL DEFAULT 1);
CREATE TABLE EmployeeLogin (Id BIGINT AUTO_INCREMENT PRIMARY KEY, EmployeeId BIGINT NOT NULL, RoleId BIGINT NOT NULL,
    UserName VARCHAR(100) NOT NULL UNIQUE, Password VARCHAR(200) NOT NULL, CompanyId BIGINT NOT NULL, SaasId BIGINT NOT NULL,
    Createdby BIGINT, CreatedDate DATETIME, Modifiedby BIGINT, ModifiedDate DATETIME, IsActive TINYINT NOT NULL DEFAULT 1);
CREATE TABLE Users (Id BIGINT AUTO_INCREMENT PRIMARY KEY, ReferralId BIGINT, Name VARCHAR(100) NOT NULL, Pwd VARCHAR(200),
    Email VARCHAR(200), Mobile VARCHAR(20), CountryId BIGINT, PaidStatus TINYINT, BranchId BIGINT, CompanyId BIGINT,
    SaasId BIGINT, IsActive TINYINT NOT NULL DEFAULT 1);
CREATE TABLE DepartmentChange (Id BIGINT AUTO_INCREMENT PRIMARY KEY, EmployeeId BIGINT NOT NULL, DeptId BIGINT NOT NULL,
    ChangeFrom DATETIME, ChangeTo DATETIME, ApprovalStatusId INT NOT NULL, Remarks VARCHAR(500), CompanyId BIGINT NOT NULL,
    SaasId BIGINT NOT NULL, Createdby BIGINT, CreatedDate DATETIME, Modifiedby BIGINT, ModifiedDate DATETIME,
    IsActive TINYINT NOT NULL DEFAULT 1);
CREATE TABLE Delegation (Id BIGINT AUTO_INCREMENT PRIMARY KEY, EmployeeId BIGINT NOT NULL, DelegatedEmployeeId BIGINT NOT NULL,
    DelegatedFrom DATETIME, DelegatedTo DATETIME, RoleId BIGINT NOT NULL, EmployeeTypeId BIGINT NOT NULL,
    ApprovalStatusId INT NOT NULL DEFAULT 0, Remarks VARCHAR(500), CompanyId BIGINT NOT NULL, SaasId BIGINT NOT NULL,
    Createdby BIGINT, CreatedDate DATETIME, Modifiedby BIGINT, ModifiedDate DATETIME, IsActive TINYINT NOT NULL DEFAULT 1);
CREATE TABLE EmailSubject (Id BIGINT PRIMARY KEY, Subject VARCHAR(200) NOT NULL, LevelId BIGINT, ApprovalStatusId INT NOT NULL,
    CompanyId BIGINT NOT NULL, SaasId BIGINT NOT NULL);
CREATE TABLE EmailDetails (Id BIGINT PRIMARY KEY, TemplateName VARCHAR(100) NOT NULL, Email VARCHAR(200),
    EN_Subject VARCHAR(200), EN_body TEXT, EN_Signature VARCHAR(500), EN_Description VARCHAR(500),
    AR_Subject VARCHAR(200), AR_body TEXT, AR_Signature VARCHAR(500), AR_Description VARCHAR(500),
    CompanyId BIGINT NOT NULL, SaasId BIGINT NOT NULL);

-- Seed: company 1, saas 1
INSERT INTO ApprovalStatus VALUES (0, 'ApprovalPending'), (1, 'ApprovalRejected'), (2, 'ApprovalConfirmed'),
    (3, 'TerminationPending'), (4, 'TerminationRejected'), (5, 'TerminationConfirmed'),
    (10, 'DepartmentChangePending'), (11, 'DepartmentChangeRejected'), (12, 'DepartmentChangeConfirmed');
INSERT INTO ActiveDirectory (Name, DomainName, DistinguishedName, CompanyId, SaasId)
    VALUES ('COMPANY', 'company.local', 'DC=company,DC=local', 1, 1);
INSERT INTO EmployeeType VALUES (1, 'Employee', 1, 1), (2, 'Non-employee', 1, 1), (3, 'Vendor', 1, 1), (4, 'Contractor', 1, 1);
INSERT INTO EmployeeSubType VALUES (1, 'Permanent', 1, 1), (2, 'Temporary', 1, 1);
INSERT INTO Entitlement VALUES (1, 'E-mail', 1, 1), (2, 'File Share', 1, 1), (3, 'Internet', 1, 1);
INSERT INTO Department (Id, ParentId, Name, Remarks, DomainName, OUPath, CompanyId, SaasId) VALUES
    (1, 0, 'Company', 'The whole authority', 'company.local', 'DC=company,DC=local', 1, 1),
    (2, 1, 'HR', 'Human resources', 'company.local', 'OU=HR,DC=company,DC=local', 1, 1),
    (3, 1, 'IT', 'Information technology', 'company.local', 'OU=IT,DC=company,DC=local', 1, 1),
    (4, 1, 'Finance', 'Finance', 'company.local', 'OU=Finance,DC=company,DC=local', 1, 1);
INSERT INTO EmployeeRole (Id, Name, Remarks, CompanyId, SaasId) VALUES
    (1, 'Administrator', 'Every menu document', 1, 1), (2, 'HR', 'Human resources staff', 1, 1), (3, 'Employee', 'Staff', 1, 1);
INSERT INTO Document (Id, Name, Title, TargetName, RouteUrl, Icon, MenuId, CompanyId, SaasId) VALUES
    (1, 'Dashboard', 'Dashboard', '_self', 'Home/Dashboard', 'home', 1, 1, 1),
    (2, 'Department', 'Departments', '_self', 'Department/List', 'sitemap', 2, 1, 1),
    (3, 'Role', 'Roles', '_self', 'Role/List', 'users', 3, 1, 1),
    (4, 'Profile', 'My Profile', '_self', 'Employee/Profiles', 'user', 1, 1, 1),
    (5, 'Privilege', 'Privileges', '_self', 'Privilege/List', 'lock', 3, 1, 1),
    (6, 'LoginManagement', 'Login Management', '_self', 'Privilege/Management', 'key', 3, 1, 1),
    (7, 'ChangeDepartment', 'Department Change', '_self', 'Employee/DepartmentChange', 'exchange', 4, 1, 1),
    (8, 'Termination', 'Termination', '_self', 'Employee/Termination', 'ban', 4, 1, 1),
    (9, 'Delegation', 'Delegation', '_self', 'Delegation/List', 'share', 4, 1, 1),
    (10, 'ActiveDirectory', 'Active Directory', '_self', 'ActiveDirectory/Index', 'server', 2, 1, 1),
    (11, 'Employee', 'Employees', '_self', 'Employee/List', 'id-card', 4, 1, 1),
    (12, 'Registration', 'Registration', '_self', 'Home/Registration', 'plus', 1, 1, 1),
    (13, 'ServerLog', 'Server Log', '_self', 'Log/ViewLog', 'list', 1, 1, 1),
    (20, 'Requests', 'Requests', '_self', 'Employee/Requests', 'check', 4, 1, 1);
INSERT INTO RolePrivilege (RoleId, DocumentId, IsAdd, IsEdit, IsDelete, IsView, CompanyId, SaasId)
    SELECT 1, d.Id, 1, 1, 1, 1, 1, 1 FROM Document d;
INSERT INTO Employee (Id, FirstName, MiddleName, LastName, TypeId, SubTypeId, JoiningDate, ManagerId, DeptId, RoleId,
    Mobile, Phone, CprNo, Email, ApprovalStatusId, CompanyId, SaasId) VALUES
    (1, 'Admin', '', 'User', 1, 1, '2020-01-01', 3, 3, 1, '33000001', '17000001', 100000001, 'admin@company.local', 2, 1, 1),
    (2, 'Hana', '', 'Saleh', 1, 1, '2020-01-01', 0, 2, 2, '33000002', '17000002', 100000002, 'hana@company.local', 2, 1, 1),
    (3, 'Imran', '', 'Khalid', 1, 1, '2020-01-01', 0, 3, 3, '33000003', '17000003', 100000003, 'imran@company.local', 2, 1, 1);
INSERT INTO EmployeeLogin (EmployeeId, RoleId, UserName, Password, CompanyId, SaasId) VALUES (1, 1, 'admin', 'admin123', 1, 1);
INSERT INTO EmailSubject VALUES (1, 'New User Approval', 1, 0, 1, 1), (2, 'New User Created', 1, 2, 1, 1);
INSERT INTO EmailDetails (Id, TemplateName, Email, EN_Subject, EN_body, EN_Signature, EN_Description, AR_Subject, AR_body,
    AR_Signature, AR_Description, CompanyId, SaasId) VALUES
    (1, 'IT Support Team', 'itsupport@company.local', 'New User Created', '', 'IT Support Team', 'Sent when a new user is created',
     'تم إنشاء مستخدم جديد', '', 'فريق الدعم التقني', '', 1, 1),
    (2, 'HR Team', 'hr@company.local', 'New User Created', '', 'HR Team', 'Sent when a new user is created',
     'تم إنشاء مستخدم جديد', '', 'قسم الموارد البشرية', '', 1, 1);

DELIMITER //

CREATE PROCEDURE DataBaseDateTime()
BEGIN
    SELECT NOW() AS DateTime;
END //

CREATE PROCEDURE LoginByEmployee(IN UserName VARCHAR(100), IN Password VARCHAR(200))
BEGIN
    SELECT l.EmployeeId AS Id, l.RoleId, l.UserName, l.CompanyId, l.SaasId
    FROM EmployeeLogin l WHERE l.UserName = UserName AND l.Password = Password AND l.IsActive = 1;
END //

CREATE PROCEDURE IUDUsers(IN Id BIGINT, IN ReferralId BIGINT, IN Name VARCHAR(100), IN pwd VARCHAR(200), IN Email VARCHAR(200),
    IN Mobile VARCHAR(20), IN CountryId BIGINT, IN PaidStatus TINYINT, IN BranchId BIGINT, IN CompanyId BIGINT,
    IN SaasId BIGINT, IN IsActive TINYINT, IN flag INT)
BEGIN
    IF flag = 1 THEN
        INSERT INTO Users (ReferralId, Name, Pwd, Email, Mobile, CountryId, PaidStatus, BranchId, CompanyId, SaasId, IsActive)
        VALUES (ReferralId, Name, pwd, Email, Mobile, CountryId, PaidStatus, BranchId, CompanyId, SaasId, IsActive);
    ELSEIF flag = 2 THEN
        UPDATE Users u SET u.Name = Name, u.Pwd = pwd, u.Email = Email, u.Mobile = Mobile, u.IsActive = IsActive WHERE u.Id = Id;
    END IF;
END //

CREATE PROCEDURE DashboardList(IN DayCount INT, IN DepartmentId INT, IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT d.Id AS DepartmentId, d.Name, COUNT(e.Id) AS TotalEmployees,
        COALESCE(SUM(e.TerminationDate BETWEEN NOW() AND NOW() + INTERVAL DayCount DAY), 0) AS TotalExpireEmployees
    FROM Department d LEFT JOIN Employee e ON e.DeptId = d.Id AND e.IsActive = 1
    WHERE d.CompanyId = CompanyId AND d.SaasId = SaasId AND d.IsActive = 1
    GROUP BY d.Id, d.Name ORDER BY d.Id;
END //

CREATE PROCEDURE EmployeePrivilegeById(IN EmployeeId BIGINT, IN RoleId BIGINT, IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT COALESCE(p.Id, 0) AS Id, d.Id AS DocumentId, d.Name AS DocumentName, d.Title, d.TargetName, d.RouteUrl, d.Icon,
        d.MenuId, RoleId AS RoleId, COALESCE(p.IsAdd, 0) AS IsAdd, COALESCE(p.IsEdit, 0) AS IsEdit,
        COALESCE(p.IsDelete, 0) AS IsDelete, COALESCE(p.IsView, 0) AS IsView
    FROM Document d LEFT JOIN RolePrivilege p ON p.DocumentId = d.Id AND p.RoleId = RoleId
    WHERE d.CompanyId = CompanyId AND d.SaasId = SaasId ORDER BY d.MenuId, d.Id;
END //

CREATE PROCEDURE DocumentPrivilegeById(IN EmployeeId BIGINT, IN RoleId BIGINT, IN CompanyId BIGINT, IN SaasId BIGINT,
    IN DocumentId BIGINT)
BEGIN
    SELECT COALESCE(p.Id, 0) AS Id, d.Id AS DocumentId, d.Name AS DocumentName, d.Title, d.TargetName, d.RouteUrl, d.Icon,
        d.MenuId, RoleId AS RoleId, COALESCE(p.IsAdd, 0) AS IsAdd, COALESCE(p.IsEdit, 0) AS IsEdit,
        COALESCE(p.IsDelete, 0) AS IsDelete, COALESCE(p.IsView, 0) AS IsView
    FROM Document d LEFT JOIN RolePrivilege p ON p.DocumentId = d.Id AND p.RoleId = RoleId
    WHERE d.Id = DocumentId AND d.CompanyId = CompanyId AND d.SaasId = SaasId;
END //

CREATE PROCEDURE EmployeeRoleList(IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT r.Id, r.Name, r.Remarks FROM EmployeeRole r
    WHERE r.CompanyId = CompanyId AND r.SaasId = SaasId AND r.IsActive = 1 ORDER BY r.Id;
END //

CREATE PROCEDURE EmployeeRoleById(IN Id BIGINT, IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT r.Id, r.Name, r.Remarks FROM EmployeeRole r WHERE r.Id = Id AND r.CompanyId = CompanyId AND r.SaasId = SaasId;
END //

CREATE PROCEDURE IUDEmployeeRole(IN Id BIGINT, IN Name VARCHAR(100), IN Remarks VARCHAR(500), IN CompanyId BIGINT,
    IN SaasId BIGINT, IN Createdby BIGINT, IN Modifiedby BIGINT, IN CreatedDate VARCHAR(50), IN ModifiedDate VARCHAR(50),
    IN IsActive TINYINT, IN Flag INT)
BEGIN
    IF Flag = 1 THEN
        INSERT INTO EmployeeRole (Name, Remarks, CompanyId, SaasId, Createdby, CreatedDate, IsActive)
        VALUES (Name, Remarks, CompanyId, SaasId, Createdby, NOW(), IsActive);
    ELSEIF Flag = 2 THEN
        UPDATE EmployeeRole r SET r.Name = Name, r.Remarks = Remarks, r.Modifiedby = Modifiedby, r.ModifiedDate = NOW()
        WHERE r.Id = Id AND r.CompanyId = CompanyId AND r.SaasId = SaasId;
    END IF;
END //

CREATE PROCEDURE EmployeePrivilegeList(IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT d.Id, d.Name AS DocumentName, d.Id AS DocumentId, d.MenuId, 0 AS RoleId, 0 AS IsAdd, 0 AS IsEdit,
        0 AS IsDelete, 0 AS IsView
    FROM Document d WHERE d.CompanyId = CompanyId AND d.SaasId = SaasId ORDER BY d.MenuId, d.Id;
END //

-- Stores a role's privileges from the XML that Utilities.ObjectToXMLUnicode makes of a List<Privilege>: the list is
-- kept as one row (the one row that the caller counts as success) and its trigger writes each privilege.
CREATE TRIGGER RolePrivilegeXml_Insert AFTER INSERT ON RolePrivilegeXml FOR EACH ROW
BEGIN
    DECLARE i INT DEFAULT 1;
    DECLARE total INT DEFAULT ExtractValue(NEW.XmlString, 'count(/ArrayOfPrivilege/Privilege)');
    DECLARE item VARCHAR(100);
    WHILE i <= total DO
        SET item = CONCAT('/ArrayOfPrivilege/Privilege[', i, ']/');
        INSERT INTO RolePrivilege (RoleId, DocumentId, IsAdd, IsEdit, IsDelete, IsView, CompanyId, SaasId, Createdby, CreatedDate)
        VALUES (ExtractValue(NEW.XmlString, CONCAT(item, 'RoleId')), ExtractValue(NEW.XmlString, CONCAT(item, 'DocumentId')),
            ExtractValue(NEW.XmlString, CONCAT(item, 'IsAdd')) = 'true', ExtractValue(NEW.XmlString, CONCAT(item, 'IsEdit')) = 'true',
            ExtractValue(NEW.XmlString, CONCAT(item, 'IsDelete')) = 'true', ExtractValue(NEW.XmlString, CONCAT(item, 'IsView')) = 'true',
            ExtractValue(NEW.XmlString, CONCAT(item, 'CompanyId')), ExtractValue(NEW.XmlString, CONCAT(item, 'SaasId')),
            ExtractValue(NEW.XmlString, CONCAT(item, 'Createdby')), NOW())
        ON DUPLICATE KEY UPDATE IsAdd = VALUES(IsAdd), IsEdit = VALUES(IsEdit), IsDelete = VALUES(IsDelete), IsView = VALUES(IsView);
        SET i = i + 1;
    END WHILE;
END //

CREATE PROCEDURE IUDRolePrivilege(IN xmlString LONGTEXT)
BEGIN
    INSERT INTO RolePrivilegeXml (XmlString, CreatedDate) VALUES (xmlString, NOW());
END //

CREATE PROCEDURE IUDEmployeeManagement(IN Id BIGINT, IN EmployeeId BIGINT, IN RoleId BIGINT, IN UserName VARCHAR(100),
    IN Password VARCHAR(200), IN CompanyId BIGINT, IN SaasId BIGINT, IN Createdby BIGINT, IN Modifiedby BIGINT,
    IN CreatedDate VARCHAR(50), IN ModifiedDate VARCHAR(50), IN IsActive TINYINT, IN Flag INT)
BEGIN
    IF Flag = 1 THEN
        INSERT INTO EmployeeLogin (EmployeeId, RoleId, UserName, Password, CompanyId, SaasId, Createdby, CreatedDate, IsActive)
        SELECT EmployeeId, RoleId, UserName, Password, CompanyId, SaasId, Createdby, NOW(), IsActive
        FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM EmployeeLogin l WHERE l.UserName = UserName);
    ELSEIF Flag = 2 THEN
        UPDATE EmployeeLogin l SET l.RoleId = RoleId, l.Password = Password, l.Modifiedby = Modifiedby, l.ModifiedDate = NOW()
        WHERE l.Id = Id;
    END IF;
END //

CREATE PROCEDURE EmployeeTypeList(IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT t.Id, t.Name FROM EmployeeType t WHERE CompanyId IN (0, t.CompanyId) AND SaasId IN (0, t.SaasId) ORDER BY t.Id;
END //

CREATE PROCEDURE EmployeeSubTypeList(IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT t.Id, t.Name FROM EmployeeSubType t WHERE CompanyId IN (0, t.CompanyId) AND SaasId IN (0, t.SaasId) ORDER BY t.Id;
END //

CREATE PROCEDURE EntitlementList(IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT t.Id, t.Name FROM Entitlement t WHERE t.CompanyId = CompanyId AND t.SaasId = SaasId ORDER BY t.Id;
END //

CREATE PROCEDURE EmployeeList(IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT e.Id, TRIM(CONCAT_WS(' ', e.FirstName, NULLIF(e.MiddleName, ''), e.LastName)) AS Name, t.Name AS TypeName,
        st.Name AS SubTypeName, e.ManagerId, m.FirstName AS ManagerName, d.Name AS DepartmentName, e.Mobile,
        e.ApprovalStatusId, a.Name AS ApprovalStatus
    FROM Employee e
    LEFT JOIN EmployeeType t ON t.Id = e.TypeId
    LEFT JOIN EmployeeSubType st ON st.Id = e.SubTypeId
    LEFT JOIN Employee m ON m.Id = e.ManagerId
    LEFT JOIN Department d ON d.Id = e.DeptId
    LEFT JOIN ApprovalStatus a ON a.Id = e.ApprovalStatusId
    WHERE e.CompanyId = CompanyId AND e.SaasId = SaasId AND e.IsActive = 1 ORDER BY e.Id;
END //

-- The employees of a department, who can be a new employee's manager. Lists that models ask for without a
-- company (CompanyId 0) take every company's rows.
CREATE PROCEDURE ManagerList(IN CompanyId BIGINT, IN SaasId BIGINT, IN DeptId BIGINT)
BEGIN
    SELECT e.Id, e.FirstName AS Name, e.Id AS ManagerId, e.FirstName AS ManagerName FROM Employee e
    WHERE e.DeptId = DeptId AND CompanyId IN (0, e.CompanyId) AND SaasId IN (0, e.SaasId) AND e.IsActive = 1 ORDER BY e.Id;
END //

-- By CPR number when one is given, else by Id.
CREATE PROCEDURE EmployeeById(IN Id BIGINT, IN CprNo BIGINT, IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT e.Id, e.TypeId, t.Name AS TypeName, e.SubTypeId, st.Name AS SubTypeName, e.FirstName,
        COALESCE(e.MiddleName, '') AS MiddleName, COALESCE(e.LastName, '') AS LastName, e.CprNo, e.RoleId,
        r.Name AS RoleName, e.DeptId, e.ManagerId, m.FirstName AS ManagerName, m.Email AS ManagerEmail,
        d.Name AS DepartmentName, COALESCE(e.Mobile, '') AS Mobile, e.Phone, e.Email, e.JoiningDate,
        e.ApprovalStatusId AS ChangeApprovedStatus
    FROM Employee e
    LEFT JOIN EmployeeType t ON t.Id = e.TypeId
    LEFT JOIN EmployeeSubType st ON st.Id = e.SubTypeId
    LEFT JOIN EmployeeRole r ON r.Id = e.RoleId
    LEFT JOIN Employee m ON m.Id = e.ManagerId
    LEFT JOIN Department d ON d.Id = e.DeptId
    WHERE (CASE WHEN CprNo > 0 THEN e.CprNo = CprNo ELSE e.Id = Id END)
        AND e.CompanyId = CompanyId AND e.SaasId = SaasId
    ORDER BY e.Id DESC LIMIT 1;
END //

-- Flag 1 insert, 2 update, 3 delete, 5 approval (a confirmed or rejected department change settles the pending one).
-- OutputEmployeeId is the new employee's id on insert, else the number of employees written: 1 on success.
CREATE PROCEDURE IUDEmployee(OUT OutputEmployeeId BIGINT, IN Id BIGINT, IN FirstName VARCHAR(100), IN MiddleName VARCHAR(100),
    IN LastName VARCHAR(100), IN TypeId BIGINT, IN SubtypeId BIGINT, IN JoiningDate DATETIME, IN TerminationDate DATETIME,
    IN Period VARCHAR(50), IN ManagerId BIGINT, IN DeptId BIGINT, IN RoleId BIGINT, IN Mobile VARCHAR(20), IN Phone VARCHAR(20),
    IN CprNo BIGINT, IN Email VARCHAR(200), IN FileShareComments VARCHAR(500), IN FileShareApprove VARCHAR(500),
    IN FileShareDeny VARCHAR(500), IN StatusId INT, IN WebSiteAccess VARCHAR(500), IN Facebook VARCHAR(100),
    IN Twitter VARCHAR(100), IN Youtube VARCHAR(100), IN HrSubmitter VARCHAR(100), IN Remarks VARCHAR(500),
    IN ApprovalStatusId INT, IN CompanyId BIGINT, IN SaasId BIGINT, IN Createdby BIGINT, IN Modifiedby BIGINT,
    IN CreatedDate DATETIME, IN ModifiedDate DATETIME, IN IsActive TINYINT, IN Flag INT)
BEGIN
    IF Flag = 1 THEN
        INSERT INTO Employee (FirstName, MiddleName, LastName, TypeId, SubTypeId, JoiningDate, TerminationDate, Period, ManagerId,
            DeptId, RoleId, Mobile, Phone, CprNo, Email, FileShareComments, FileShareApprove, FileShareDeny, StatusId,
            WebSiteAccess, Facebook, Twitter, Youtube, HrSubmitter, Remarks, ApprovalStatusId, CompanyId, SaasId, Createdby,
            CreatedDate, IsActive)
        VALUES (FirstName, MiddleName, LastName, TypeId, SubtypeId, COALESCE(JoiningDate, NOW()), TerminationDate, Period,
            ManagerId, DeptId, RoleId, Mobile, Phone, CprNo, Email, FileShareComments, FileShareApprove, FileShareDeny, StatusId,
            WebSiteAccess, Facebook, Twitter, Youtube, HrSubmitter, Remarks, ApprovalStatusId, CompanyId, SaasId, Createdby,
            NOW(), IsActive);
        SET OutputEmployeeId = LAST_INSERT_ID();
    ELSEIF Flag = 2 THEN
        UPDATE Employee e SET e.FirstName = FirstName, e.MiddleName = MiddleName, e.LastName = LastName, e.TypeId = TypeId,
            e.SubTypeId = SubtypeId, e.JoiningDate = COALESCE(JoiningDate, e.JoiningDate), e.ManagerId = ManagerId,
            e.DeptId = DeptId, e.RoleId = RoleId, e.Mobile = Mobile, e.Phone = Phone, e.CprNo = CprNo, e.Email = Email,
            e.Remarks = Remarks, e.Modifiedby = Createdby, e.ModifiedDate = NOW()
        WHERE e.Id = Id AND e.CompanyId = CompanyId AND e.SaasId = SaasId;
        SET OutputEmployeeId = ROW_COUNT();
    ELSEIF Flag = 3 THEN
        UPDATE Employee e SET e.IsActive = 0, e.ModifiedDate = NOW() WHERE e.Id = Id AND e.CompanyId = CompanyId AND e.SaasId = SaasId;
        SET OutputEmployeeId = ROW_COUNT();
    ELSEIF Flag = 5 THEN
        UPDATE Employee e SET e.DeptId = COALESCE((SELECT dc.DeptId FROM DepartmentChange dc WHERE dc.EmployeeId = e.Id
                AND dc.ApprovalStatusId = 10 AND ApprovalStatusId = 12 ORDER BY dc.Id DESC LIMIT 1), e.DeptId),
            e.ApprovalStatusId = ApprovalStatusId, e.Modifiedby = Modifiedby, e.ModifiedDate = NOW()
        WHERE e.Id = Id AND e.CompanyId = CompanyId AND e.SaasId = SaasId;
        SET OutputEmployeeId = ROW_COUNT();
        UPDATE DepartmentChange dc SET dc.ApprovalStatusId = ApprovalStatusId, dc.ChangeTo = NOW()
        WHERE dc.EmployeeId = Id AND dc.ApprovalStatusId = 10 AND ApprovalStatusId IN (11, 12);
    END IF;
END //

CREATE PROCEDURE IUDTermination(IN Id BIGINT, IN TerminationDate VARCHAR(50), IN Remarks VARCHAR(500), IN CompanyId BIGINT,
    IN SaasId BIGINT, IN Modifiedby BIGINT, IN ModifiedDate VARCHAR(50), IN Flag INT, IN IsActive TINYINT)
BEGIN
    UPDATE Employee e SET e.TerminationDate = NOW(), e.Remarks = Remarks, e.ApprovalStatusId = 3, e.Modifiedby = Modifiedby,
        e.ModifiedDate = NOW()
    WHERE e.Id = Id AND e.CompanyId = CompanyId AND e.SaasId = SaasId;
END //

CREATE PROCEDURE IUDDepartmentChange(IN Id BIGINT, IN DeptId BIGINT, IN EmployeeId BIGINT, IN ChangeFrom DATETIME,
    IN ApprovalStatusId INT, IN Remarks VARCHAR(500), IN CompanyId BIGINT, IN SaasId BIGINT, IN Createdby BIGINT,
    IN Modifiedby BIGINT, IN CreatedDate DATETIME, IN ModifiedDate DATETIME, IN IsActive TINYINT, IN Flag INT)
BEGIN
    INSERT INTO DepartmentChange (EmployeeId, DeptId, ChangeFrom, ApprovalStatusId, Remarks, CompanyId, SaasId, Createdby,
        CreatedDate, IsActive)
    VALUES (EmployeeId, DeptId, ChangeFrom, ApprovalStatusId, Remarks, CompanyId, SaasId, Createdby, NOW(), IsActive);
    UPDATE Employee e SET e.ApprovalStatusId = ApprovalStatusId WHERE e.Id = EmployeeId;
END //

CREATE PROCEDURE EmailSubjectByApprovalId(IN StatusId BIGINT, IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT s.Id, s.Subject FROM EmailSubject s
    WHERE s.ApprovalStatusId = StatusId AND s.CompanyId = CompanyId AND s.SaasId = SaasId;
END //

CREATE PROCEDURE EmailDetailsList(IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT t.Id, t.TemplateName, t.Email, t.EN_Subject, t.EN_body, t.EN_Signature, t.EN_Description, t.AR_Subject,
        t.AR_body, t.AR_Signature, t.AR_Description
    FROM EmailDetails t WHERE t.CompanyId = CompanyId AND t.SaasId = SaasId ORDER BY t.Id;
END //

CREATE PROCEDURE DepartmentList(IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT d.Id, d.ParentId, d.Name, d.Remarks FROM Department d
    WHERE d.CompanyId = CompanyId AND d.SaasId = SaasId AND d.IsActive = 1 ORDER BY d.Id;
END //

CREATE PROCEDURE DepartmentListById(IN CompanyId BIGINT, IN SaasId BIGINT, IN DeptId BIGINT)
BEGIN
    SELECT d.Id, d.ParentId, d.Name, d.Remarks FROM Department d
    WHERE d.ParentId = DeptId AND d.CompanyId = CompanyId AND d.SaasId = SaasId AND d.IsActive = 1 ORDER BY d.Id;
END //

CREATE PROCEDURE DepartmentById(IN Id BIGINT, IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT d.Id, d.ParentId, d.Name, d.Remarks, d.DomainName, d.OUPath FROM Department d
    WHERE d.Id = Id AND d.CompanyId = CompanyId AND d.SaasId = SaasId;
END //

-- A name as the value of a distinguished name's RDN, its special characters escaped, as ActiveDirectoryModel does.
CREATE FUNCTION DnValue(Name VARCHAR(100)) RETURNS VARCHAR(300) DETERMINISTIC
    RETURN REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(Name,
        '\\', '\\\\'), ',', '\\,'), '+', '\\+'), '"', '\\"'), '<', '\\<'), '>', '\\>'), ';', '\\;'), '=', '\\=') //

-- Flag 1 insert (its OU goes under the parent's), 2 update, 3 delete.
CREATE PROCEDURE IUDDepartment(IN Id BIGINT, IN ParentId BIGINT, IN Name VARCHAR(100), IN Remarks VARCHAR(500),
    IN DomainName VARCHAR(100), IN CompanyId BIGINT, IN SaasId BIGINT, IN Createdby BIGINT, IN Modifiedby BIGINT,
    IN CreatedDate VARCHAR(50), IN ModifiedDate VARCHAR(50), IN IsActive TINYINT, IN Flag INT)
BEGIN
    IF Flag = 1 THEN
        INSERT INTO Department (ParentId, Name, Remarks, DomainName, OUPath, CompanyId, SaasId, Createdby, CreatedDate, IsActive)
        SELECT ParentId, Name, Remarks, DomainName, CONCAT('OU=', DnValue(Name), ',', p.OUPath), CompanyId, SaasId, Createdby, NOW(), IsActive
        FROM Department p WHERE p.Id = ParentId;
    ELSEIF Flag = 2 THEN
        UPDATE Department d SET d.ParentId = ParentId, d.Name = Name, d.Remarks = Remarks, d.DomainName = DomainName,
            d.Modifiedby = Createdby, d.ModifiedDate = NOW()
        WHERE d.Id = Id AND d.CompanyId = CompanyId AND d.SaasId = SaasId;
    ELSEIF Flag = 3 THEN
        UPDATE Department d SET d.IsActive = 0, d.ModifiedDate = NOW() WHERE d.Id = Id AND d.CompanyId = CompanyId AND d.SaasId = SaasId;
    END IF;
END //

CREATE PROCEDURE ActiveDirectoryList(IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT a.Id, a.Name, a.DomainName, a.DistinguishedName FROM ActiveDirectory a
    WHERE a.CompanyId = CompanyId AND a.SaasId = SaasId ORDER BY a.Id;
END //

-- The employee's department OU, the manager's account and the domain.
CREATE PROCEDURE OUByEmployeeId(IN Id BIGINT, IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT d.OUPath AS OU, COALESCE(CONCAT('CN=', DnValue(m.FirstName), ',', md.OUPath), '') AS DistinguishedName, d.DomainName
    FROM Employee e
    JOIN Department d ON d.Id = e.DeptId
    LEFT JOIN Employee m ON m.Id = e.ManagerId
    LEFT JOIN Department md ON md.Id = m.DeptId
    WHERE e.Id = Id AND e.CompanyId = CompanyId AND e.SaasId = SaasId;
END //

CREATE PROCEDURE DelegationList(IN CompanyId BIGINT, IN SaasId BIGINT)
BEGIN
    SELECT g.Id, g.EmployeeId, e.FirstName AS EmployeeName, g.DelegatedEmployeeId, de.FirstName AS DelegatedEmployeeName,
        g.DelegatedFrom, g.DelegatedTo, g.RoleId, g.ApprovalStatusId, g.Remarks
    FROM Delegation g
    LEFT JOIN Employee e ON e.Id = g.EmployeeId
    LEFT JOIN Employee de ON de.Id = g.DelegatedEmployeeId
    WHERE g.CompanyId = CompanyId AND g.SaasId = SaasId AND g.IsActive = 1 ORDER BY g.Id;
END //

CREATE PROCEDURE IUDDelegation(IN Id BIGINT, IN EmployeeId BIGINT, IN DelegatedEmployeeId BIGINT, IN DelegatedFrom DATETIME,
    IN DelegatedTo DATETIME, IN RoleId BIGINT, IN EmployeeTypeId BIGINT, IN ApprovalStatusId INT, IN Remarks VARCHAR(500),
    IN CompanyId BIGINT, IN SaasId BIGINT, IN Createdby BIGINT, IN Modifiedby BIGINT, IN IsActive TINYINT, IN Flag INT)
BEGIN
    IF Flag = 1 THEN
        INSERT INTO Delegation (EmployeeId, DelegatedEmployeeId, DelegatedFrom, DelegatedTo, RoleId, EmployeeTypeId,
            ApprovalStatusId, Remarks, CompanyId, SaasId, Createdby, CreatedDate, IsActive)
        VALUES (EmployeeId, DelegatedEmployeeId, DelegatedFrom, DelegatedTo, RoleId, EmployeeTypeId, COALESCE(ApprovalStatusId, 0),
            Remarks, CompanyId, SaasId, Createdby, NOW(), IsActive);
    END IF;
END //

DELIMITER ;
