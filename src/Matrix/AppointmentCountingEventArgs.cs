/*
 * Carries an appointment through an event together with a count that handlers may change; the
 * constructor starts that count at 1 rather than 0.
 */
using System;

namespace Jalbeno.Framework.Matrix
{
    //EventArgs für die Berechnung der Wiederholungen von Terminen
    public class AppointmentCountingEventArgs : EventArgs
    {
        #region Felder & Eigenschaften

        public IAppointment Appointment { get; set; }

        public int Count { get; set; }
        #endregion

        #region Konstruktoren
        public AppointmentCountingEventArgs(IAppointment appointment)
        {
            Appointment = appointment;
            Count = 1;
        }
        #endregion
    }
}
