namespace TunaWatermarkOutlookAddIn2007
{
    /// <summary>
    /// The add-in itself. Outlook creates it at start-up; its work is done by the ribbon,
    /// WatermarkRibbonInspector, which Outlook creates for each mail window.
    /// </summary>
    public partial class ThisAddIn
    {
    }
}
