namespace BusinessObject.CustomProgram.Step.Type
{
    /// <summary>
    /// Base of the steps that move liquid. In an automatic program a tip must be loaded first, and
    /// between a blow-out and its blow-in no other liquid step may run.
    /// </summary>
    public abstract class CustomProgramStepLiquidHandling : CustomProgramStep
    {
        protected override void ValidateInternal(ValidationData validationData)
        {
            if (CustomProgram != null && CustomProgram.Mode == CustomProgramMode.Automatic && !validationData.TipLoaded)
            {
                validationData.AddError(StepErrorType.LiquidHandlingOperationWithNoTipsLoaded, this);
            }

            if (validationData.BlowOutAvailable > validationData.BlowInAvailable && ActionId != ActionId.BlowIn)
            {
                validationData.AddError(StepErrorType.InvalidStepBetweenBlowOutAndBlowIn, this);
            }

            base.ValidateInternal(validationData);
        }
    }
}
