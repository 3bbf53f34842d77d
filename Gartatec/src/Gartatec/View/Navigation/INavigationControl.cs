namespace GARTATEC.View.Navigation
{
    using System;

    using DevComponents.DotNetBar;
    using System.Windows.Forms;

    /// <summary>
    /// A selectable navigation entry that also acts as a command source.
    /// </summary>
    public interface INavigationControl : ICommandSource
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="INavigationControl"/> is selected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if selected; otherwise, <c>false</c>.
        /// </value>
        bool Selected { get; set; }

        /// <summary>
        /// Raised whenever Selected changes, so other entries can update their own state.
        /// </summary>
        event EventHandler SelectedChanged;
    }
}
