namespace SSLabel
{
    /// <summary>
    /// The measure of a label's quantity; the value is the index in the units combo.
    /// </summary>
    public enum MeasurementType
    {
        Container = 0,
        Circumference = 1,
        Linear = 2
    }
}
