/*
 * Keeps a step's Speed inside the fixed range 1 to 10, with 8 as the default. Validate reads the
 * value, hands it to MinMaxValidator and writes the possibly adjusted result back.
 */
namespace BusinessObject.CustomProgram.Step.Provider
{
    public static class CustomProgramStepSpeedProvider
    {
        public const int Max = 10;
        public const int Min = 1;
        public const int Default = 8;

        public static void Validate(ICustomProgramStepSpeedProvider step)
        {
            int speed = step.Speed;
            // The value goes through a local because a property can't be passed by ref.
            BusinessObject.HelperClasses.MinMaxValidator.ValidateMinMaxValue(ref speed, CustomProgramStepSpeedProvider.Min, CustomProgramStepSpeedProvider.Max);
            step.Speed = speed;
        }
    }
}
