namespace BusinessObject.CustomProgram.Step
{
    /// <summary>
    /// State carried from step to step while a program is validated (running volume, positions,
    /// tip and blow-out state); AddError records an error on the step.
    /// </summary>
    public class ValidationData
    {
        public int BlowInAvailable { get; set; }
        public int BlowOutAvailable { get; set; }
        public bool PosZInitialized { get; set; }
        public bool TipLoaded { get; set; }
        public decimal TotalPositionX { get; set; }
        public int TotalPositionY { get; set; }
        public decimal TotalPositionZ { get; set; }
        public decimal TotalVolume { get; set; }

        public void AddError(StepErrorType errorType, CustomProgramStep step)
        {
            step.ErrorList.Add(errorType);
        }
    }
}
