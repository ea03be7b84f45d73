using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Languages
{
    /// <summary>
    /// Provides data for the <see cref="ResourceTranslator.ResourceTranslateCompleted"/> event.
    /// </summary>
    public class ResourceTranslateCompletedEventArgs : EventArgs
    {
        private TranslationResource _Resource;
        private Boolean _Cancel;

        /// <summary>
        /// Gets whether the <see cref="ResourceTranslator.TranslateAsync"/> operation has been cancelled.
        /// </summary>
        public Boolean Cancelled { get { return _Cancel;} }
        /// <summary>
        /// Gets the <see cref="TranslationResource"/> from which translation was performed.
        /// </summary>
        public TranslationResource Resource { get { return _Resource; } }

        /// <summary>
        /// Runs on the service client's completion callback and writes the translated text straight
        /// into the resource passed as user state, so the resource is already updated when
        /// subscribers see these args.
        /// </summary>
        public ResourceTranslateCompletedEventArgs(Languages.TranslatorService.TranslateCompletedEventArgs e)
        { 
            _Cancel = e.Cancelled; 
            // The user state is whatever object was handed to TranslateAsync; if it is not a
            // TranslationResource the result is dropped and Resource is null.
            _Resource = e.UserState as TranslationResource ;

            // A cancelled call still reaches here; it has no result, so Value is left as it was.
            if(_Resource != null && !_Cancel)
                _Resource.Value = e.Result;
        }
    }

    /// <summary>
    /// Provides asynchronous functions for translating text using an online translator.
    /// </summary>
    public class ResourceTranslator
    {
        /// <summary>
        /// One client serves every call, so CancelAsync can only find an operation by the resource
        /// object that was passed as its user state.
        /// </summary>
        private TranslatorService.LanguageServiceClient client = new TranslatorService.LanguageServiceClient();
        /// <summary>
        /// Backing delegates for the custom event accessors below; each add and remove locks the
        /// whole instance through Synchronized.
        /// </summary>
        private EventHandler<ResourceTranslateCompletedEventArgs> ResourceTranslateCompletedEvent;
        private EventHandler<TranslatorService.DetectCompletedEventArgs> DetectCompletedEvent;
        private EventHandler<System.UnhandledExceptionEventArgs> ErrorOccurredEvent;

        private string appID = null;
        private List<System.Globalization.CultureInfo> supported = null;

        /// <summary>
        /// Occurs when an asynchronous translation operation completes.
        /// </summary>
        public event EventHandler<ResourceTranslateCompletedEventArgs> ResourceTranslateCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ResourceTranslateCompletedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ResourceTranslateCompletedEvent -= value; }
        }

        /// <summary>
        /// Occurs when an asynchronous detect operation completes.
        /// </summary>
        public event EventHandler<TranslatorService.DetectCompletedEventArgs> DetectCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { DetectCompletedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { DetectCompletedEvent -= value; }
        }

        /// <summary>
        /// Occurs when an exception is thrown while processing an operation.
        /// </summary>
        public event EventHandler<System.UnhandledExceptionEventArgs> ErrorOccurred
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ErrorOccurredEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ErrorOccurredEvent -= value; }
        }


        /// <summary>
        /// Instantiates a new ResourceTranslator that uses the specified application id to connect to the online translator.
        /// </summary>
        /// <param name="applicationID">The application ID used to connect to the translation web service.</param>
        public ResourceTranslator(string applicationID)
        {
            this.appID = applicationID;
            client.TranslateCompleted += new TranslatorService.TranslateCompletedEventHandler(client_TranslateCompleted);
            client.DetectCompleted += new TranslatorService.DetectCompletedEventHandler(client_DetectCompleted);

            // Get the default proxy that we use to detect network configuration.
            System.Net.IWebProxy proxy = System.Net.WebRequest.GetSystemWebProxy();

            // If we didn't get it, just make due.
            if (proxy != null)
            {
                // Set the proxy credentials
                // Make sure our proxy credentials are always up to date.
                proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;

                // Assign the proxy settings to the web service.
                client.Proxy = proxy;
            }

            client.PreAuthenticate = true;
        }

        /// <summary>
        /// Sets the application ID used by the translator to access the online translation service.
        /// </summary>
        /// <param name="applicationID">The application ID used to connect to the translation web service.</param>
        public void SetApplicationID(String applicationID)
        {
            appID = applicationID;
        }

        /// <summary>
        /// Returns the culture that the specified language should most likely translate into.
        /// </summary>
        /// <param name="text">The text whose language to detect.</param>
        /// <returns>A <see cref="CultureInfo"/> instance that identifies the language for the specified text.</returns>
        public CultureInfo Detect(String text)
        {
            if (String.IsNullOrEmpty(appID)) throw new ArgumentNullException("applicationID");
            if (String.IsNullOrEmpty(text)) throw new ArgumentNullException("text");

            // The service's answer is taken as a culture name; an unknown name makes CultureInfo
            // throw CultureNotFoundException to the caller.
            return new CultureInfo(client.Detect(appID, text));
        }

        /// <summary>
        /// Detects the culture that the specified resource text should most likely translate into.
        /// </summary>
        /// <param name="text">The text whose language to detect.</param>
        /// <param name="resource">The <see cref="TranslationResource"/> to update with the detection results.</param>
        public void DetectAsync(String text, TranslationResource resource)
        {
            // A resource without an English name is rejected as though it were null, because the
            // resource is the key used for later cancellation.
            if (resource == null || String.IsNullOrEmpty(resource.EnglishName)) throw new ArgumentNullException("resource");
            if (String.IsNullOrEmpty(text)) throw new ArgumentNullException("text");

            // With no application ID the request is silently skipped and no completion event is
            // raised, unlike the synchronous Detect, which throws.
            if(!String.IsNullOrEmpty(appID)) client.DetectAsync(appID, text, resource);
        }

        /// <summary>
        /// Translates the specified text from a source to a destination language.
        /// </summary>
        /// <param name="text">The text that is to be translated.</param>
        /// <param name="from">A <see cref="CultureInfo"/> instance that identifies the source language.</param>
        /// <param name="to">A <see cref="CultureInfo"/> instance that identifies the destination language.</param>
        /// <returns>The text translated from the source to the destination language.</returns>
        public String Translate(String text, CultureInfo from, CultureInfo to)
        {
            if (String.IsNullOrEmpty(appID)) throw new ArgumentNullException("applicationID");
            if (String.IsNullOrEmpty(text)) throw new ArgumentNullException("text");
            if (from == null) throw new ArgumentNullException("from");
            if (to == null) throw new ArgumentNullException("to");

            return client.Translate(appID, text, from.Name, to.Name);
        }

        /// <summary>
        /// Asynchronously translates the text in the specified resource from a source to a destination language.
        /// </summary>
        /// <param name="text">The text that is to be translated.</param>
        /// <param name="from">A <see cref="CultureInfo"/> instance that identifies the source language.</param>
        /// <param name="to">A <see cref="CultureInfo"/> instance that identifies the destination language.</param>
        /// <param name="resource">The <see cref="TranslationResource"/> whose text is to be translated.</param>
        public void TranslateAsync(String text, CultureInfo from, CultureInfo to, TranslationResource resource)
        {
            if ( resource == null || String.IsNullOrEmpty(resource.EnglishName )) throw new ArgumentNullException("resource");
            if (String.IsNullOrEmpty(text)) throw new ArgumentNullException("text");
            if (from == null) throw new ArgumentNullException("from");
            if (to == null) throw new ArgumentNullException("to");

            // As with DetectAsync, an empty application ID drops the request without an event, so
            // a caller waiting on ResourceTranslateCompleted never hears back.
            if(!String.IsNullOrEmpty(appID)) client.TranslateAsync(appID, text, from.Name, to.Name, resource);
        }

        /// <summary>
        /// Cancels an asynchronous translation operation.
        /// </summary>
        /// <param name="resource">The <see cref="TranslationResource"/> for which to cancel translating operation.</param>
        public void CancelAsync(TranslationResource resource)
        {
            if (resource == null || String.IsNullOrEmpty(resource.EnglishName)) throw new ArgumentNullException("resource");
            // Matches the pending call whose user state is this same resource instance; a
            // different instance with equal content will not cancel it.
            client.CancelAsync(resource);
        }

        /// <summary>
        /// Queries the online translator for supported languages.
        /// </summary>
        /// <returns>A generic list of <see cref="CultureInfo"/> instances that represent the languages supported by the online translator.</returns>
        public List<CultureInfo> SupportedLanguages
        { 
            get
            {
                // An empty list is never cached, so a failed or unconfigured lookup is retried on
                // every read; a successful list is kept even after SetApplicationID changes the
                // ID.
                if (supported == null || supported.Count == 0)
                    supported = GetLanguages();

                return supported;
            }
        }

        private List<CultureInfo> GetLanguages()
        {
            List<CultureInfo> ret = new List<CultureInfo>();

            // Without an application ID no request is made and an empty list is returned.
            if (!String.IsNullOrEmpty(appID))
            {
                try
                {
                    string[] codes = client.GetLanguages(appID);

                    foreach (string code in codes)
                    {
                        // Language codes that .NET cannot map to a CultureInfo are skipped one by
                        // one so a single unknown code does not lose the whole list.
                        try { ret.Add(new CultureInfo(code)); }
                        catch { }
                    }
                }
                catch (Exception ex)
                {
                    // Service failures are reported through ErrorOccurred rather than thrown, and
                    // the caller gets an empty list.
                    if (ErrorOccurredEvent != null)
                        ErrorOccurredEvent(this, new UnhandledExceptionEventArgs(ex, false));
                }
            }

            return ret; 
        }

        void client_DetectCompleted(object sender, TranslatorService.DetectCompletedEventArgs e)
        {
            if (DetectCompletedEvent != null)
                DetectCompletedEvent(this, e);
        }

        void client_TranslateCompleted(object sender, TranslatorService.TranslateCompletedEventArgs e)
        {
            // When nobody subscribes to ResourceTranslateCompleted, errors are not forwarded to
            // ErrorOccurred either, and the resource Value is not updated, since that happens in
            // the args constructor.
            if (ResourceTranslateCompletedEvent != null)
            {
                // Pass the result of the translation along
                if (e.Error == null)
                    ResourceTranslateCompletedEvent(this, new ResourceTranslateCompletedEventArgs(e));

                else
                    if (ErrorOccurredEvent != null)
                        ErrorOccurredEvent(this, new UnhandledExceptionEventArgs(e.Error, false));
            }
        }

    }
}
