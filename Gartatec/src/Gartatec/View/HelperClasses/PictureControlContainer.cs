/*
 * Shows one PictureControl per image of a StartupPictureCollection in a flowing panel and keeps
 * one selected image in step between the controls and the panel. Initialize adds the current
 * images, then follows the collection's ListChanging event to add or remove controls as items come
 * and go. Each child is hooked in OnControlAdded. When a child reports itself selected,
 * SelectedImage takes its image and the other controls are deselected. Setting SelectedImage
 * directly marks the matching control, scrolls it into view and raises PropertyChanged for
 * bindings.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using BusinessObject.HelperClasses;
using System.Drawing;
using System.Windows.Forms;
using GARTATEC.HelperClasses;

namespace GARTATEC.View.HelperClasses
{
    public class PictureControlContainer : FlowLayoutPanel, System.ComponentModel.INotifyPropertyChanged
    {
        private Image _selectedImage;
        private System.ComponentModel.IContainer components;

        public PictureControlContainer()
        {
            this.InitializeComponent();
            // This is the default border colour for new controls. It is copied into each control
            // when the control is created, so changing it later leaves existing controls as they
            // are.
            this.SelectionColor = System.Drawing.SystemColors.Highlight;
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyname)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyname));
            }
        }

        public void Initialize(StartupPictureCollection images)
        {
            foreach (Image img in images)
            {
                AddPictureControl(img);
            }
            // The subscription comes after the loop, so the current images are added once here and
            // only later changes arrive through the handler.
            images.ListChanging += OnImagesListChanging;
        }

        void OnImagesListChanging(object sender, ListChangingEventArgs<Image> e)
        {
            {
                if (e.ListChangingType == ListChangingType.ItemAdding)
                {
                    AddPictureControl(e.Item);
                }
                if (e.ListChangingType == ListChangingType.ItemDeleting)
                {
                    foreach (var control in this.Controls)
                    {
                        PictureControl pictureControl = control as PictureControl;
                        // Images are matched by reference. Only the first control holding the
                        // image is removed and disposed, and the loop ends as soon as the
                        // collection has changed.
                        if (pictureControl != null && pictureControl.Image == e.Item)
                        {
                            this.Controls.Remove(pictureControl);
                            pictureControl.Dispose();
                            return;
                        }
                    }
                }
            }
        }

        private void AddPictureControl(Image image)
        {
            // Each image needs a non-null Tag, whose text becomes the tooltip; a null Tag throws
            // here.
            PictureControl picControl = new PictureControl { Image = image, ToolTip = image.Tag.ToString(), BorderColor = this.SelectionColor };
            this.Controls.Add(picControl);
        }

        private void OnPictureControlPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            PictureControl picControl = sender as PictureControl;
            if (picControl == null) return;
            // Every property change of a child arrives here, but only a control that is now
            // selected drives the selection; deselections are ignored.
            if (picControl.Selected == false) return;

            this.SelectedImage = picControl.Image;

            foreach (var control in this.Controls)
            {
                if (control != sender)
                {
                    picControl = control as PictureControl;
                    if (picControl != null)
                        picControl.Selected = false;
                }
            }
        }
        public Color SelectionColor { get; set; }

        public Image SelectedImage
        {
            get { return _selectedImage; }
            set
            {
                // Images are compared by reference, so assigning the same image again does nothing
                // and raises no event. Assigning null deselects every control that has a non-null
                // image.
                if (_selectedImage == value) return;
                _selectedImage = value;

                foreach (var control in this.Controls)
                {
                    PictureControl picControl = control as PictureControl;
                    if (picControl != null)
                    {
                        picControl.Selected = picControl.Image == _selectedImage;
                        if (picControl.Selected)
                            base.ScrollControlIntoView(picControl);
                    }
                }
                RaisePropertyChanged("SelectedImage");
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            PictureControl picControl = e.Control as PictureControl;
            if (picControl == null)
            {
                // Adding any other kind of child makes the add throw ArgumentException.
                throw new ArgumentException("Only PictureControl's can be added to PictureControlContainer!");
            }
            picControl.PropertyChanged += OnPictureControlPropertyChanged;
            base.OnControlAdded(e);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            PictureControl picControl = e.Control as PictureControl;
            if (picControl != null)
            {
                // The handler is unhooked so a removed or disposed control no longer changes the
                // selection.
                picControl.PropertyChanged -= OnPictureControlPropertyChanged;
            }
            base.OnControlRemoved(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The container from InitializeComponent is disposed only on explicit disposal, not
            // from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
