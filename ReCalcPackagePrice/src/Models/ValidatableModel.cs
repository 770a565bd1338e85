/*
 * Base class that gives derived models per-property validation errors through IDataErrorInfo.
 * Setters call SetError or ClearError, which key the message by the calling property's name and
 * raise HasError, and bindings read the message back through the indexer.
 * ConstructionPriceComposition carries the same bookkeeping itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Livet;

namespace ReCalcPackagePrice.Models
{
    public class ValidatableModel : NotificationObject, IDataErrorInfo
    {
        /// <summary>
        /// Lets derived classes measure text length in Shift_JIS bytes, where a full-width
        /// character counts double.
        /// </summary>
        protected System.Text.Encoding shiftJisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");

        #region errors
        Dictionary<string, string> errors = new Dictionary<string, string>();
        #endregion

        #region Error

        public virtual string Error
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        #endregion

        #region this

        public string this[string columnName]
        {
            get
            {
                if (errors.ContainsKey(columnName))
                    return errors[columnName];

                return null;
            }
        }
        #endregion

        protected void SetError(string errorMessage, [CallerMemberName]string propertyName = "")
        {
            errors[propertyName] = errorMessage;
            this.RaisePropertyChanged("HasError");
        }

        protected void ClearError([CallerMemberName]string propertyName = "")
        {
            if (errors.ContainsKey(propertyName))
            {
                errors.Remove(propertyName);
                this.RaisePropertyChanged("HasError");
            }
        }

        /// <summary>
        /// Recomputed from the dictionary on each read; only SetError and ClearError raise its
        /// notification.
        /// </summary>
        public bool HasError { get { return errors.Count != 0; } }
    }
}
