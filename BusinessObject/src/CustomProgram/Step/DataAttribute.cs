using System;

namespace BusinessObject.CustomProgram.Step
{
    /// <summary>
    /// Marks a step property as step data: it is written to and read from the XML of a program
    /// export. The flag the files pass is kept as written; nothing reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DataAttribute : Attribute
    {
        public DataAttribute(bool flag)
        {
        }
    }
}
