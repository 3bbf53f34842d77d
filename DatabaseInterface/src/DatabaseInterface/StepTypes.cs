using System;
using System.Collections.Generic;
using System.Linq;
using BusinessObject.CustomProgram.Step;

namespace DatabaseInterface
{
    /// <summary>
    /// Creates the step class that a CustomProgramStepAction attribute ties to an action id.
    /// </summary>
    internal static class StepTypes
    {
        private static readonly Dictionary<ActionId, Type> Types = typeof(CustomProgramStep).Assembly.GetTypes()
            .Where(t => !t.IsAbstract && typeof(CustomProgramStep).IsAssignableFrom(t))
            .Select(t => new { Type = t, Action = (CustomProgramStepActionAttribute)Attribute.GetCustomAttribute(t, typeof(CustomProgramStepActionAttribute), false) })
            .Where(t => t.Action != null)
            .ToDictionary(t => t.Action.ActionId, t => t.Type);

        /// <summary>
        /// A new step of the action, or null for an action without a step class.
        /// </summary>
        public static CustomProgramStep Create(ActionId actionId)
        {
            return Types.TryGetValue(actionId, out var type) ? (CustomProgramStep)Activator.CreateInstance(type) : null;
        }
    }
}
