using BusinessObject.HelperClasses;

namespace BusinessObject.CustomProgram.Step.Provider
{
    /// <summary>
    /// Z range of the head in mm: 0 to 192.5 (128355 motor counts at 0.0015 mm, as the device
    /// reports Z). A liquid step without a set Z starts at the bottom of the range.
    /// </summary>
    public static class CustomProgramStepPositionZProvider
    {
        private const decimal _Min = 0.0m;
        private const decimal _Max = 192.5m;

        public static decimal Min(ICustomProgramStepPositionZProvider step) { return _Min; }
        public static decimal Max(ICustomProgramStepPositionZProvider step) { return _Max; }
        public static decimal Default(ICustomProgramStepPositionZProvider step) { return Min(step); }

        /// <summary>
        /// Clamps the step's Z into Min..Max, assigning only when that changes it.
        /// </summary>
        public static void Validate(ICustomProgramStepPositionZProvider step)
        {
            var positionZ = MinMaxValidator.ValidateMinMaxValue(step.PositionZ, Min(step), Max(step));
            if (positionZ != step.PositionZ)
            {
                step.PositionZ = positionZ;
            }
        }

        /// <summary>
        /// Clamps the step's own Z, then checks the running Z of the program (which tracking moves)
        /// against the range; from here on the running Z counts as set. Only assist programs and
        /// the Viaflo96 move a head in Z, so only they get range errors.
        /// </summary>
        public static void Validate(CustomProgramStep step, ValidationData validator)
        {
            var provider = (ICustomProgramStepPositionZProvider)step;
            Validate(provider);

            if (provider.CustomProgram.IsAssistCustomProgram || provider.CustomProgram.PipetteId == PipetteId.Viaflo96)
            {
                if (validator.TotalPositionZ < Min(provider))
                {
                    validator.AddError(StepErrorType.ZPositionUnderload, step);
                }

                if (validator.TotalPositionZ > Max(provider))
                {
                    validator.AddError(StepErrorType.ZPositionOverload, step);
                }
            }

            validator.PosZInitialized = true;
        }
    }
}
