using System;
using System.Collections.Generic;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Framework
{
    /// <summary>
    ///  Wird verwendet um ProgressBar upzudaten
    /// </summary>
    public class ProgressPercentChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Stays 0 when the parameterless constructor is used; the value is passed through without
        /// any range check.
        /// </summary>
        private int m_percent;
        public ProgressPercentChangedEventArgs(int percent)
        {
            m_percent = percent;
        }
        /// <summary>
        /// Leaves Percent at 0.
        /// </summary>
        public ProgressPercentChangedEventArgs()
        {
        }
        public int Percent
        {
            get
            {
                return m_percent;
            }
        }
    }
    /// <summary>
    /// Wird Verwenedet um an AppointmentControl  ChangeDate ValueChanged zu testen ob ein valider Zeitraum vorliegt
    /// </summary>
    public class PeriodChangedEventArgs : EventArgs
    {
        private Zeitraum m_zeitraum;
        public Zeitraum Zeitraum { get { return m_zeitraum; } }
        public PeriodChangedEventArgs(Zeitraum zeitraum)
        {
            m_zeitraum = zeitraum;
        }     
    }
    /// <summary>
    /// Wird verwendet um Exceptionsfehler der ICheckObjects metthode IsValidSave an zu zeingen.
    /// </summary>
    public class ValidationErrorEventArgs : EventArgs  
    {
        private IList<ICheckObjects> m_list;
        public object UserData { get; set; }
        /// <summary>
        /// The list is stored as given, so a null argument leaves List null and later changes by
        /// the caller show through.
        /// </summary>
        public ValidationErrorEventArgs(IList<ICheckObjects> list)
        {
            m_list = list;    
        }
        /// <summary>
        /// Starts with an empty list, so List is never null on this path.
        /// </summary>
        public ValidationErrorEventArgs()
        {
            m_list = new List<ICheckObjects>();
        
        }
        public IList<ICheckObjects> List { get { return m_list; } }
    }
    
}
