using UnityEngine;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// A custom attribute that enables min clamping for parameters.
    /// </summary>
    /// <seealso cref="PropertyAttribute"/>
    public sealed class MinAttribute : PropertyAttribute
    {
        /// <summary>
        /// The minimum allowed value for a parameter.
        /// </summary>
        public readonly float min;

        /// <summary>
        /// Clamps the minimum value of a field.
        /// </summary>
        /// <param name="min">The minimum value.</param>
        public MinAttribute(float min)
        {
            // Fields with this attribute are clamped so they never go below this value.
            this.min = min;
        }
    }
}
