/*
 * Designer collection editor for PictureCollection whose Add button creates Picture items.
 */
using System;
using System.Windows.Forms;

namespace solmerel.NET.Components.PictureSelector
{
    public class PictureCollectionEditor : System.ComponentModel.Design.CollectionEditor
    {
        public PictureCollectionEditor(Type type) : base(type) { }

        protected override Type CreateCollectionItemType()
        {
            return typeof(Picture);
        }
    }
}
