using UnityEngine;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// A custom attribute that enables trackball grouping.
    /// </summary>
    /// <seealso cref="PropertyAttribute"/>
    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public TrackballGroupAttribute()
        {
        }
    }
}
