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

DELIMITER ;
