using System;

namespace FbNetExternalEngineManaged.Helpers
{
    /// <summary>
    /// Provides exceptional related helper methods.
    /// </summary>
    public static class ExceptionHelper
    {
        /// <summary>
        /// Formats exception description string.
        /// </summary>
        /// <param name="ex">Exception.</param>
        /// <returns>Exception description string.</returns>
        public static string ExceptionMessage(Exception ex)
        {
            // Only the type name and message are kept; the stack trace and inner exceptions are
            // dropped.
            return $"{ex.GetType().FullName}: {ex.Message}";
        }
    }
}
