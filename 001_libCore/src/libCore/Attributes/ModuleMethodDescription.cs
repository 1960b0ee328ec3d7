using System;

namespace libCore.Attributes
{
    /// <summary>
    /// Attaches a human-readable end-user friendly name to the 
    /// attributed method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class ModuleMethodDescription : Attribute
    {
        /// <summary>
        /// The human-readable "name" associated with this method.
        /// </summary>
        public string Label
        {
            // Can return null, because the constructor stores its argument as given and the ""
            // initializer is overwritten whenever the attribute is applied.
            get { return label; }
        }
        private string label = "";


        /// <summary>
        /// Creates a new ModuleMethodDescription, using the given string
        /// as the NAME of the method it is attached to.
        /// </summary>
        public ModuleMethodDescription(string methodLabel)
        {
            // No null check or trimming is done here.
            label = methodLabel;
        }
    }
}
