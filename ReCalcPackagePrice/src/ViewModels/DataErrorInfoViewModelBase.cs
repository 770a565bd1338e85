/*
 * Base view model that implements IDataErrorInfo with a per-property message table. Derived view
 * models call SetError or ClearError from inside a property, CallerMemberName supplies the key,
 * and HasError reports whether any message remains.
 */
using System;
using System.Collections.Generic;
using Livet;
using System.ComponentModel;

namespace ReCalcPackagePrice.ViewModels
{
    public class DataErrorInfoViewModelBase : ViewModel, IDataErrorInfo
    {
        #region エラーハンドリング関連定義
        private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();

        protected void SetError(string message, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            // Calling from outside a member, or passing an empty name, throws because the error
            // would have no usable key.
            if (String.IsNullOrWhiteSpace(propertyName))
            {
                throw new ArgumentException();
            }
            // Overwrites any earlier message for the same property.
            _errors[propertyName] = message;
            RaisePropertyChanged("HasError");
        }

        protected void ClearError([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (String.IsNullOrWhiteSpace(propertyName))
            {
                throw new ArgumentException();
            }
            // Removes and notifies only when an entry exists, so clearing a valid property raises
            // nothing.
            if (_errors.ContainsKey(propertyName))
            {
                _errors.Remove(propertyName);
                RaisePropertyChanged("HasError");
            }
        }

        public bool HasError
        {
            get { return _errors.Count != 0; }
        }

        public string Error
        {
            // Only the per-property indexer is supported.
            get { throw new NotSupportedException("IDataErrorInfo.Errorはサポートされていません。IDataErrorInfo.this[propertyName]をお使い下さい。"); }
        }

        public string this[string columnName]
        {
            get
            {
                if (_errors.ContainsKey(columnName))
                    return _errors[columnName];

                // A null result tells WPF binding that the column is valid.
                return null;
            }
        }
        #endregion
    }
}
