/*
 * Follows the InnerException chain recursively and returns its last link. If A wraps B and B wraps
 * C, the result is C; an exception with no inner exception is returned as is.
 */
using System;

namespace SyvaRex.Server.Data.SystemData.Exceptions
{
    public class ExceptionHelper
    {
        public static Exception GetInnermostException(Exception ex)
        {
            try
            {
                if (ex.InnerException != null)
                {
                    return GetInnermostException(ex.InnerException);
                }

                return ex;
            }
            catch (Exception exception)
            {
                // A null argument makes ex.InnerException throw, and that exception is returned
                // instead.
                return exception;
            }
        }
    }
}
