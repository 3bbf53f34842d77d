/*
 * View model contract that exposes a control, property-change notification, disposal and
 * activation hooks.
 */
namespace GARTATEC.View
{
    using System.ComponentModel;

    using System;
    using System.Windows.Forms;


    public interface IViewModel : INotifyPropertyChanged, IDisposable
    {
        Control View { get; }

        void Activate();

        /// <summary>
        /// Because cancel is passed by reference, the implementation can change the caller's flag.
        /// </summary>
        void Deactivate(ref bool cancel);

        bool CanDeactivate();
    }
}
