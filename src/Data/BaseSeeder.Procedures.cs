namespace DaldaRel.Data
{
    /// <summary>
    /// Fragments of the stored procedures that the action seeders create. ProcActionSeeder sends
    /// DropProcObjectsQuery + name + DeclareProcTemplateQuery + name as one batch, then
    /// CreateProcObjectsQuery + name + the procedure's parameters and body.
    /// </summary>
    public abstract partial class BaseSeeder<T>
    {
        protected const string sp = "sp_";
        protected const string ProcTemplateName = "usp_Portal_";
        protected const string DropProcObjectsQuery = "IF OBJECT_ID(N'";
        protected const string DeclareProcTemplateQuery = "') IS NOT NULL DROP PROCEDURE ";
        protected const string CreateProcObjectsQuery = "CREATE PROCEDURE ";
        // Not run: the view actions have no procedure, and ShowPreInvoiceDetails is disabled.
        protected const string SelectProcObjectsQuery = "";
        protected const string ViewProcDeclare = "";

        /// <summary>
        /// Accepts a pre-invoice: marks it accepted by the portal and issues its sale invoice.
        /// </summary>
        protected const string RegisterProcObjectsQuery = @" @Id INT, @PortalId INT
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM PreInvoice WHERE PreInvoiceMasterKey = @Id AND SaleAccept = 0 AND Rejected = 0)
    BEGIN
        SELECT N'Pre-invoice ' + CONVERT(NVARCHAR(20), @Id) + N' cannot be accepted.' AS Message;
        RETURN 1;
    END
    UPDATE PreInvoice SET SaleAccept = 1, PortalId = @PortalId WHERE PreInvoiceMasterKey = @Id;
    INSERT INTO SaleInvoice (PreInvoiceMasterKey, CustomerMasterKey, VisitorMasterKey, Date, TotalPrice, IsReturn)
        SELECT PreInvoiceMasterKey, CustomerMasterKey, VisitorMasterKey, Date, TotalPrice, 0 FROM PreInvoice WHERE PreInvoiceMasterKey = @Id;
    SELECT N'Pre-invoice ' + CONVERT(NVARCHAR(20), @Id) + N' accepted.' AS Message;
    RETURN 0;
END";

        /// <summary>
        /// Rejects a pre-invoice that is not accepted yet.
        /// </summary>
        protected const string RejectProcObjectsQuery = @" @Id INT, @PortalId INT
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM PreInvoice WHERE PreInvoiceMasterKey = @Id AND SaleAccept = 0 AND Rejected = 0)
    BEGIN
        SELECT N'Pre-invoice ' + CONVERT(NVARCHAR(20), @Id) + N' cannot be rejected.' AS Message;
        RETURN 1;
    END
    UPDATE PreInvoice SET Rejected = 1, PortalId = @PortalId WHERE PreInvoiceMasterKey = @Id;
    SELECT N'Pre-invoice ' + CONVERT(NVARCHAR(20), @Id) + N' rejected.' AS Message;
    RETURN 0;
END";
    }
}
