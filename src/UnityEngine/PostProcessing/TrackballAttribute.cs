using UnityEngine;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// A custom attribute that enables a trackball widget in the inspector.
    /// </summary>
    /// <seealso cref="PropertyAttribute"/>
    public sealed class TrackballAttribute : PropertyAttribute
    {
        /// <summary>
        /// The name of the method to call.
        /// </summary>
        public readonly string method;

        /// <summary>
        /// Registers a trackball drawer method.
        /// </summary>
        /// <param name="method">Drawer method name</param>
        public TrackballAttribute(string method)
        {
            // The drawer calls the method with this name to draw the trackball.
            this.method = method;
        }
    }
}
