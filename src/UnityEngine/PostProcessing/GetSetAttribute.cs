using UnityEngine;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// A custom attribute that allows you to control how GUI fields are drawn for a parameter
    /// in the Unity Inspector. Use it to draw a property with a getter/setter pair using the
    /// provided name.
    /// </summary>
    /// <seealso cref="PropertyAttribute"/>
    public sealed class GetSetAttribute : PropertyAttribute
    {
        /// <summary>
        /// The name of the widget.
        /// </summary>
        public readonly string name;

        /// <summary>
        /// Used internally.
        /// </summary>
        public bool dirty;

        /// <summary>
        /// Specify a custom getter/setter pair for a field.
        /// </summary>
        /// <param name="name">The name of the display field.</param>
        public GetSetAttribute(string name)
        {
            // Name of the getter and setter pair the inspector draws for this field.
            this.name = name;
        }
    }
}
