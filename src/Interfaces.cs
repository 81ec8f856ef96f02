namespace Jalbeno.Framework
{
    /// <summary>
    /// Ein Termin
    /// </summary>
    public interface IAppointment
    {
    }

    /// <summary>
    /// Objekte, die vor dem Speichern geprüft werden
    /// </summary>
    public interface ICheckObjects
    {
    }
}
