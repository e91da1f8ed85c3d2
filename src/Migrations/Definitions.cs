namespace DaldaRel.Migrations
{
    // The types HMG1 names through nameof and typeof: only the members it names.
    public class ReportDefinition
    {
        public int Id { get; set; }
        public bool IsDefault { get; set; }
        public bool IsDelete { get; set; }
        public bool IsEnable { get; set; }
        public int Order { get; set; }
        public int PageOrder { get; set; }
        public string Title { get; set; }
    }

    public class CardDefinition
    {
        public string Color { get; set; }
        public int Column { get; set; }
        public string Description { get; set; }
        public string Icon { get; set; }
        public int Id { get; set; }
        public bool IsActive { get; set; }
        public int Max { get; set; }
        public int Min { get; set; }
        public int PackageTypeId { get; set; }
        public int Row { get; set; }
        public string SubTitle { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public float Width { get; set; }
    }

    public class ReportColumnDefinition
    {
        public int Align { get; set; }
        public string DataType { get; set; }
        public int Id { get; set; }
        public bool IsEnable { get; set; }
        public bool IsSumable { get; set; }
        public int MathId { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public string Title { get; set; }
        public string Width { get; set; }
    }

    public class PackageDefinition
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }

    public class PackageTypeDefinition
    {
        public string Description { get; set; }
        public string Icon { get; set; }
        public int Id { get; set; }
        public bool IsEnable { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public int? ReportHeaderId { get; set; }
        public string Title { get; set; }
    }

    public class ReportHeaderItem
    {
        public int Id { get; set; }
        public bool IsEnable { get; set; }
        public int Order { get; set; }
        public int ReportHeaderId { get; set; }
        public int ReportItemId { get; set; }
    }

    public class ReportHeaderDefinition
    {
        public int Id { get; set; }
        public bool IsDelete { get; set; }
        public bool IsEnable { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public int PageOrder { get; set; }
        public string Summary { get; set; }
        public string Title { get; set; }
    }

    public class CategoryDefinition
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }

    public class ReportItemDefinition
    {
        public string DataType { get; set; }
        public int Id { get; set; }
        public bool IsEnable { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public int ReportColumnId { get; set; }
        public int ReportHeaderId { get; set; }
        public string Title { get; set; }
    }
}
