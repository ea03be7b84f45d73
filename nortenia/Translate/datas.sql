-- SQL Server store for SqlTranslationProvider: the table and the five stored procedures that the
-- function imports of datas.csdl (TranslateEntities) call. Run it in the database named by the
-- connection string of the nortenia.translate section.

CREATE TABLE dbo.TranslationValues (
    Id uniqueidentifier NOT NULL CONSTRAINT PK_TranslationValues PRIMARY KEY DEFAULT NEWID(),
    Clef nvarchar(256) NOT NULL,
    Context nvarchar(128) NOT NULL,
    Culture nvarchar(20) NOT NULL,
    Value nvarchar(max) NOT NULL,
    CONSTRAINT UQ_TranslationValues UNIQUE (Clef, Context, Culture)
);
GO

CREATE PROCEDURE dbo.TranslateGet @Clef nvarchar(256), @Context nvarchar(128), @Culture nvarchar(20)
AS
    SELECT Id, Clef, Context, Culture, Value FROM dbo.TranslationValues
    WHERE Clef = @Clef AND Context = @Context AND Culture = @Culture;
GO

CREATE PROCEDURE dbo.TranslateGetContext @Context nvarchar(128)
AS
    SELECT Id, Clef, Context, Culture, Value FROM dbo.TranslationValues
    WHERE Context = @Context;
GO

CREATE PROCEDURE dbo.TranslateGetContextCulture @Context nvarchar(128), @Culture nvarchar(20)
AS
    SELECT Id, Clef, Context, Culture, Value FROM dbo.TranslationValues
    WHERE Context = @Context AND Culture = @Culture;
GO

CREATE PROCEDURE dbo.TranslateGetCulture @Culture nvarchar(20)
AS
    SELECT Id, Clef, Context, Culture, Value FROM dbo.TranslationValues
    WHERE Culture = @Culture;
GO

-- Updates the value of an existing key, or adds the key; returns the stored row.
CREATE PROCEDURE dbo.TranslateSet @Clef nvarchar(256), @Context nvarchar(128), @Culture nvarchar(20), @Value nvarchar(max)
AS
    UPDATE dbo.TranslationValues SET Value = @Value
    WHERE Clef = @Clef AND Context = @Context AND Culture = @Culture;
    IF @@ROWCOUNT = 0
        INSERT INTO dbo.TranslationValues (Clef, Context, Culture, Value)
        VALUES (@Clef, @Context, @Culture, @Value);
    SELECT Id, Clef, Context, Culture, Value FROM dbo.TranslationValues
    WHERE Clef = @Clef AND Context = @Context AND Culture = @Culture;
GO
