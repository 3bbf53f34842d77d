using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace GARTATEC.View
{
    /// <summary>
    /// Mono mend: under Mono a Windows Forms Binding to a plain object (also through a
    /// BindingSource) ignores INotifyPropertyChanged, so changes of a view model would not reach
    /// the controls. Hook follows a view's controls, those there now and those added later, and
    /// reads a binding's value again on the UI thread whenever an object on its path raises
    /// PropertyChanged for the bound property; the bindings of a view, and of each control that
    /// joins it, are bound and read again (see Rebind); a control's own PropertyChanged is written
    /// to the source. Where the bindings already do this, the extra read or write changes nothing.
    /// </summary>
    internal static class BindingRefresh
    {
        private static readonly ConditionalWeakTable<object, object> Hooked = new ConditionalWeakTable<object, object>();

        public static void Hook(Control view)
        {
            Follow(view);
            Rebind(view);
        }

        private static void Follow(Control control)
        {
            if (!Mark(control))
            {
                return;
            }

            foreach (Binding binding in control.DataBindings)
            {
                HookBinding(control, binding);
            }

            control.DataBindings.CollectionChanged += (sender, e) =>
            {
                if (e.Element is Binding binding)
                {
                    HookBinding(control, binding);
                }
            };
            control.ControlAdded += (sender, e) => Hook(e.Control);
            foreach (Control child in control.Controls)
            {
                Follow(child);
            }
        }

        private static void HookBinding(Control control, Binding binding)
        {
            if (!Mark(binding))
            {
                return;
            }

            // Nor does a control's own PropertyChanged reach the source (Mono follows only <Property>Changed events).
            if (control is INotifyPropertyChanged boundControl && binding.DataSourceUpdateMode == DataSourceUpdateMode.OnPropertyChanged)
            {
                boundControl.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == binding.PropertyName && binding.BindingManagerBase != null)
                    {
                        binding.WriteValue();
                    }
                };
            }

            // Each object along the member path (e.g. "Pipettor.Owner") is followed for the next part.
            object source = binding.DataSource is BindingSource bindingSource ? bindingSource.DataSource : binding.DataSource;
            foreach (string member in binding.BindingMemberInfo.BindingMember.Split('.'))
            {
                if (source is INotifyPropertyChanged notifier)
                {
                    notifier.PropertyChanged += (sender, e) =>
                    {
                        if (!string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != member || control.IsDisposed || binding.BindingManagerBase == null)
                        {
                            return;
                        }

                        if (control.InvokeRequired)
                        {
                            control.BeginInvoke((Action)binding.ReadValue);
                        }
                        else
                        {
                            binding.ReadValue();
                        }
                    };
                }

                source = source == null ? null : TypeDescriptor.GetProperties(source)[member]?.GetValue(source);
            }
        }

        /// <summary>
        /// Under Mono a control that joins a form which already has its binding context keeps its
        /// bindings inactive, and a control made without a parent read its bindings before its
        /// owner was complete: each binding is bound again, or read again.
        /// </summary>
        private static void Rebind(Control control)
        {
            foreach (Binding binding in control.DataBindings.Cast<Binding>().ToList())
            {
                if (binding.BindingManagerBase == null)
                {
                    control.DataBindings.Remove(binding);
                    control.DataBindings.Add(binding);
                }
                else
                {
                    binding.ReadValue();
                }
            }

            foreach (Control child in control.Controls)
            {
                Rebind(child);
            }
        }

        private static bool Mark(object item)
        {
            if (Hooked.TryGetValue(item, out _))
            {
                return false;
            }

            Hooked.Add(item, null);
            return true;
        }
    }
}
