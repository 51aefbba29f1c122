/*
 * Writes an exception's details into a GalmeMexRpt as Mensaje and sets its Error flag.
 */
using System.Data.Entity.Validation;

namespace AlviVex
{
    public class GalmeMexExcep
    {
        public static void AdminException(GalmeMexRpt galmemexRpt, DbEntityValidationException ex)
        {
            // Each property error of each failed entity is appended, keeping any existing Mensaje
            // text, separated by HTML line breaks.
            foreach (var validationResult in ex.EntityValidationErrors)
            {
                foreach (var error in validationResult.ValidationErrors)
                {
                    galmemexRpt.Mensaje = galmemexRpt.Mensaje + "DE" + error.PropertyName + ":" + error.ErrorMessage + "<br/>";
                }
            }
            galmemexRpt.Error = true;
        }

        public static void AdminException(GalmeMexRpt galmemexRpt, System.Exception ex)
        {
            if (ex.InnerException != null)
            {
                // Only the deepest inner exception's message and stack trace are kept; outer
                // messages are dropped.
                galmemexRpt.Mensaje = "Ex" + mostrarMensaje(ex);
                galmemexRpt.Error = true;
            }
            else
            {
                // Without an inner exception, the message replaces Mensaje and no stack trace is
                // added.
                galmemexRpt.Mensaje = ex.Message;
                galmemexRpt.Error = true;
            }
        }

        private static string mostrarMensaje(System.Exception ex)
        {
            if (ex.InnerException != null)
                return mostrarMensaje(ex.InnerException);
            else
                return ex.Message + ex.StackTrace;
        }
    }
}
