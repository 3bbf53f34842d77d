using System;

namespace BusinessObject.CustomProgram.Step
{
    /// <summary>
    /// The action a step class stands for; CustomProgramStep.ActionId reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CustomProgramStepActionAttribute : Attribute
    {
        public CustomProgramStepActionAttribute(ActionId actionId)
        {
            ActionId = actionId;
        }

        public ActionId ActionId { get; private set; }
    }
}
