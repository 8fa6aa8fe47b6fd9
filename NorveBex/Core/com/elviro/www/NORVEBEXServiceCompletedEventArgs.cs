namespace NorveBex.Core.com.elviro.www {
    using System;
    using System.ComponentModel;
    
    
    /// <summary>
    ///Results of the proxy's asynchronous calls (the ...Async methods of NORVEBEXService).
    ///</summary>
    public class NORVEBEXServiceCompletedEventArgs<T> : AsyncCompletedEventArgs {
        
        /// <summary>
        /// Values the call returned; only element 0 is read, as the operation's return value.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Only this assembly can construct these, so only the proxy fills results.
        /// </summary>
        internal NORVEBEXServiceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public T Result {
            get {
                // Throws if the call failed or was cancelled, so reading Result never yields a
                // value from a failed or cancelled call.
                this.RaiseExceptionIfNecessary();
                // The cast is checked only at run time. If element 0 is not a T, this throws
                // InvalidCastException. A null element gives null. An empty array throws
                // IndexOutOfRangeException.
                return ((T)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Each operation has a handler delegate and an args type. T must match what the proxy stores
    /// in results[0]: string[] for list results, string otherwise. Changing T on one side alone
    /// makes Result throw.
    /// </summary>
    public delegate void GetProgUpdateCompletedEventHandler(object sender, GetProgUpdateCompletedEventArgs e);
    public class GetProgUpdateCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string[]> { internal GetProgUpdateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void GetIPCompletedEventHandler(object sender, GetIPCompletedEventArgs e);
    public class GetIPCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string> { internal GetIPCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void GetTimeCompletedEventHandler(object sender, GetTimeCompletedEventArgs e);
    public class GetTimeCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string> { internal GetTimeCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void ValidateEmailCompletedEventHandler(object sender, ValidateEmailCompletedEventArgs e);
    public class ValidateEmailCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string> { internal ValidateEmailCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void ValidateCompanyIDCompletedEventHandler(object sender, ValidateCompanyIDCompletedEventArgs e);
    public class ValidateCompanyIDCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string> { internal ValidateCompanyIDCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void PasswordForgetSendMailCompletedEventHandler(object sender, PasswordForgetSendMailCompletedEventArgs e);
    public class PasswordForgetSendMailCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string> { internal PasswordForgetSendMailCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void GetLanguagesCompletedEventHandler(object sender, GetLanguagesCompletedEventArgs e);
    public class GetLanguagesCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string[]> { internal GetLanguagesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void GetLocatizedLanguagesCompletedEventHandler(object sender, GetLocatizedLanguagesCompletedEventArgs e);
    public class GetLocatizedLanguagesCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string[]> { internal GetLocatizedLanguagesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void GetAppExamplesCompletedEventHandler(object sender, GetAppExamplesCompletedEventArgs e);
    public class GetAppExamplesCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string[]> { internal GetAppExamplesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void PostErrorCompletedEventHandler(object sender, PostErrorCompletedEventArgs e);
    public class PostErrorCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string> { internal PostErrorCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void ActivateCompletedEventHandler(object sender, ActivateCompletedEventArgs e);
    public class ActivateCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string> { internal ActivateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void AquireCompletedEventHandler(object sender, AquireCompletedEventArgs e);
    public class AquireCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string[]> { internal AquireCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void ValidateCompletedEventHandler(object sender, ValidateCompletedEventArgs e);
    public class ValidateCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string[]> { internal ValidateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void ValidateCorporateCompletedEventHandler(object sender, ValidateCorporateCompletedEventArgs e);
    public class ValidateCorporateCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string[]> { internal ValidateCorporateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void accountCheckCompletedEventHandler(object sender, accountCheckCompletedEventArgs e);
    public class accountCheckCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string> { internal accountCheckCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
    
    public delegate void UploadFinishedCompletedEventHandler(object sender, UploadFinishedCompletedEventArgs e);
    public class UploadFinishedCompletedEventArgs : NORVEBEXServiceCompletedEventArgs<string[]> { internal UploadFinishedCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { } }
}
