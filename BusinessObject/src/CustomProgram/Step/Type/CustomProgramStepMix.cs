namespace BusinessObject.CustomProgram.Step.Type;

/// <summary>
/// Mixes by aspirating and dispensing a volume for a number of cycles; the same data and checks as
/// the mix step that ends without blow-out.
/// </summary>
[CustomProgramStepAction(ActionId.Mix)]
public class CustomProgramStepMix : CustomProgramStepMixNBO
{
}
