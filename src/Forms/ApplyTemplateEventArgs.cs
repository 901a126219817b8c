/*
 * Event data that hands an AttributeTemplate from whoever raises an apply-template event to its
 * handlers, readable and replaceable through one property.
 */
using System;
using TALLENEX.Applications.StruWalker.Controls;

namespace TALLENEX.Applications.StruWalker.Forms
{
    public class ApplyTemplateEventArgs : EventArgs
    {
        #region Private Members
        private AttributeTemplate mAttributeTemplate;
        #endregion

        #region Constructor
        /// <summary>
        /// Stores the template through the property setter, and a null template is kept as is.
        /// </summary>
        public ApplyTemplateEventArgs(AttributeTemplate temp) 
        {
            AttributeTemplate = temp;
        
        }
        #endregion

        #region Public Properties
        public AttributeTemplate AttributeTemplate
        {
            get { return mAttributeTemplate; }
            set { mAttributeTemplate = value; }
        }
        #endregion
    }
}
