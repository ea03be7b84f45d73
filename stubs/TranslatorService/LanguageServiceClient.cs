// Stands in for Languages.TranslatorService, the generated client of an online translation web
// service (AppId-based "LanguageService") that is retired and cannot be reached. It translates
// nothing: Translate returns the source text marked with the target language's code, and the
// asynchronous calls complete at once, raising their Completed events with the caller's user state.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net;

namespace Languages.TranslatorService {
    public delegate void TranslateCompletedEventHandler(object sender, TranslateCompletedEventArgs e);

    public delegate void DetectCompletedEventHandler(object sender, DetectCompletedEventArgs e);

    public class TranslateCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly string result;

        internal TranslateCompletedEventArgs(string result, Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState) {
            this.result = result;
        }

        public string Result {
            get {
                RaiseExceptionIfNecessary();
                return result;
            }
        }
    }

    public class DetectCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly string result;

        internal DetectCompletedEventArgs(string result, Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState) {
            this.result = result;
        }

        public string Result {
            get {
                RaiseExceptionIfNecessary();
                return result;
            }
        }
    }

    public class LanguageServiceClient {
        public event TranslateCompletedEventHandler TranslateCompleted;

        public event DetectCompletedEventHandler DetectCompleted;

        public IWebProxy Proxy { get; set; }

        public bool PreAuthenticate { get; set; }

        public string Translate(string appId, string text, string from, string to) {
            CheckAppId(appId);
            return "[" + to + "] " + text;
        }

        public void TranslateAsync(string appId, string text, string from, string to, object userState) {
            string result = null;
            Exception error = null;
            try { result = Translate(appId, text, from, to); }
            catch(Exception e) { error = e; }
            TranslateCompleted?.Invoke(this, new TranslateCompletedEventArgs(result, error, false, userState));
        }

        /// <summary>
        /// Without a real service, the language of a text is taken to be the current UI language.
        /// </summary>
        public string Detect(string appId, string text) {
            CheckAppId(appId);
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        }

        public void DetectAsync(string appId, string text, object userState) {
            string result = null;
            Exception error = null;
            try { result = Detect(appId, text); }
            catch(Exception e) { error = e; }
            DetectCompleted?.Invoke(this, new DetectCompletedEventArgs(result, error, false, userState));
        }

        /// <summary>
        /// Calls complete as they start, so there is never one left to cancel.
        /// </summary>
        public void CancelAsync(object userState) {
        }

        /// <summary>
        /// Every neutral culture counts as supported, since nothing is really translated.
        /// </summary>
        public string[] GetLanguages(string appId) {
            CheckAppId(appId);
            CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
            return Array.ConvertAll(Array.FindAll(cultures, c => c.Name.Length > 0), c => c.Name);
        }

        private static void CheckAppId(string appId) {
            if(string.IsNullOrEmpty(appId))
                throw new ArgumentException("An AppId is required.", "appId");
        }
    }
}
