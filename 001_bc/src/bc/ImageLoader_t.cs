using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.IO;

namespace bc
{
    /// <summary>
    /// Provies functionality to load images from a Url asynchronously, and caches the loaded images
    /// </summary>
    internal class ImageLoader_t
    {
        #region Callbacks
        /// <summary>
        /// Raised as sender, url, loaded image, in that order.
        /// </summary>
        public delegate void ImageLoadedHandler_t( object A_0, string A_1, System.Drawing.Image A_2 );
        #endregion

        #region Public Methods
        /// <summary>
        /// Loads an image from a specified Url.
        /// </summary>
        /// <param name="aUrl">String containing the url of the image to load</param>
        /// <returns>An <see cref="Image"/> containing the loaded image if it is currently
        /// in the cache, otherwise null is returned.</returns>
        public Image LoadImageFromUrl(string aUrl)
        {
            // return the image if it is in the cache already
            if (mImageCache.ContainsKey(aUrl))
                return (mImageCache[aUrl]);

            // otherwise, create an instance of a BackgroundWorker to load the image
            BackgroundWorker _backgroundImageLoader = new BackgroundWorker();
            _backgroundImageLoader.DoWork += 
                new System.ComponentModel.DoWorkEventHandler(HandleDoWork);
            _backgroundImageLoader.RunWorkerCompleted += 
                new RunWorkerCompletedEventHandler(HandleRunWorkerCompleted);
            // Each cache miss starts its own worker, so repeat calls for one url before the first
            // finishes download it again. Completion is posted through the SynchronizationContext
            // captured here, so calling from the UI thread keeps cache writes and ImageLoaded on
            // that thread.
            _backgroundImageLoader.RunWorkerAsync(aUrl);

            // Null means a load is pending, and the caller must wait for ImageLoaded with this
            // url.
            return (null);
        }//LoadImageFromUrl
        #endregion Public Methods

        #region Events
        public event ImageLoadedHandler_t ImageLoaded;
        #endregion

        #region Private Methods
        #region Event Handlers
        /// <summary>
        /// Runs on a thread-pool thread. Neither the cache nor any control may be touched here.
        /// </summary>
        private void HandleDoWork(object sender,
            DoWorkEventArgs aArgs)
        {
            string _url = aArgs.Argument as string;
            // A non-string argument cancels the work, so the completion handler skips it without
            // raising ImageLoaded.
            if (_url != null)
            {
                // Network failures here, or an undecodable image below, throw. BackgroundWorker
                // stores the exception in Error, and no event is raised.
                WebResponse _response = WebRequest.Create(_url).GetResponse();
                using (Stream _stream = _response.GetResponseStream())
                {
                    try
                    {
                        Bitmap _bitmapImage;
                        using (Bitmap _decoded = new Bitmap(_stream))
                            _bitmapImage = new Bitmap(_decoded);
                        List<object> _args = new List<object>();
                        // The url and bitmap travel as one Result, unpacked by position: index 0
                        // is the url, index 1 the image.
                        _args.Add(_url);
                        _args.Add(_bitmapImage);
                        aArgs.Result = _args;
                    }
                    finally
                    {
                        // Runs even when decoding throws, so the response is always closed.
                        _response.Close();
                    }
                }//_stream
            }//url != null
            else
                aArgs.Cancel = true;
        }//HandleDoWork

        private void HandleRunWorkerCompleted(object aSender,
            RunWorkerCompletedEventArgs aArgs)
        {
            // Reading Result when Error is set throws, so Error and Cancelled are checked first.
            if (aArgs.Error == null &&
                !aArgs.Cancelled)
            {
                List<object> _resultArgs = aArgs.Result as List<object>;
                if (_resultArgs != null &&
                    _resultArgs.Count >= 2)
                {
                    string _url = _resultArgs[0] as string;
                    Image _bitmap = _resultArgs[1] as Image;

                    if (_url != null &&
                        _bitmap != null)
                    {
                        // add to image cache if the image has not been loaded previously
                        // by another asynchronous operation
                        if (mImageCache.ContainsKey(_url))
                            mImageCache[_url] = _bitmap;
                        else
                            mImageCache.Add(_url, _bitmap);

                        // notify listeners
                        if (ImageLoaded != null)
                            ImageLoaded(this, _url, _bitmap);
                    }//_url != null && _bitmap != null
                }//_resultArgs != null
            }//error == null
        }//HandleRunWorkerCompleted
        #endregion Event Handlers
        #endregion Private Methods

        #region Fields
        // the image cache stores the results of the asynchronous loads
        // to prevent duplicate loads from occurring if LoadImageFromUrl
        // is called again with the same url
        private readonly Dictionary<string, Image> mImageCache =
            new Dictionary<string, Image>();
        #endregion Fields
    }//ImageLoader
}
