/*
 * The base of every step capability interface, exposing the owning program, which calling code
 * checks for null.
 */
using BusinessObject.CustomProgram;

namespace BusinessObject.CustomProgram.Step.Provider
{
    public interface ICustomProgramStepProvider
    {
        CustomProgram CustomProgram { get; }
    }
}
