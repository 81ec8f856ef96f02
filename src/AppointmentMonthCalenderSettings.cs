using System;
using System.Collections.Generic;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework

{
    // Parameter für AppointmentMonthCalendar
    public class AppointmentMonthCalenderSettings
    {   // ctr definiert für welchen Zeitraum die rDates (wdh.Termine) ausgetragen werden.
        /// <summary>
        /// Neither argument is checked for null; both are stored as given.
        /// </summary>
        public AppointmentMonthCalenderSettings(Func<Zeitraum, IEnumerable<IAppointment>> loadFunction, Zeitraum outputPeriod)
        {
            LoadFunction = loadFunction;
            OutputPeriod = outputPeriod;
            // ShowTimes defaults to Start; the other options stay at their defaults (false or
            // null) until set.
            ShowTimes = ShowTimes.Start;

        }
        public string AppointmentSubjectFormat { get; set; }
        /// <summary>
        /// Neue Seite nach jedem Monat erzeugen
        /// </summary>
        public bool PageBreakPerMonth { get; set; }
        /// <summary>
        /// Kopfzeile
        /// </summary>
        public string Header { get; set; }
        /// <summary>
        /// Wird im Ctr von AppointmentMonthCalendar gesetzt, ob dannach das Fenster anzeigezt. 
        /// </summary>
        public bool ShowSettingsDialog { get; set; }
        /// <summary>
        /// Ausgabezeitraum
        /// </summary>
        public Zeitraum OutputPeriod { get; set; }

        /// <summary>
        /// Anzeige von Startzeiten, Endzeiten, oder beidem.
        /// </summary>
        public ShowTimes ShowTimes { get; set; }
        /// <summary>
        /// Such-Funktion für Termine
        /// </summary>
        public Func<Zeitraum, IEnumerable<IAppointment>> LoadFunction { get; set; }
    }
}
