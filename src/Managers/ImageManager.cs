/*
 * Resolves and caches the icons shown for connections and their many type families, and supplies
 * some helper imaging routines. LoadConnectionImages rebuilds a shared cache made of two parallel
 * image lists and a dictionary from upper-cased string keys to list positions. It then pushes the
 * lists into SmallImageList and LargeImageList, so a cached index is also an ImageList index. The
 * GetImageIndex overloads build the same keys as the loader and fall back to the not-found index,
 * while the GetDefaultLargeImage and GetDefaultSmallImage overloads ask type descriptors directly.
 * Separate helpers handle shell file icons, favicons fetched over HTTP, images loaded from disk,
 * form screenshots and JPEG saving.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Web;
using System.Windows.Forms;
using DevExpress.Utils;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using RemoteDesktopManager.AddOn;
using Path = System.IO.Path;

#endregion

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Every member is static, so the caches and image lists are shared by all callers in the
    /// process. Until LoadConnectionImages has run, the key dictionary is empty and every key
    /// lookup yields NotFoundImageIndex.
    /// </summary>
    public static class ImageManager
    {
        #region Constants

        /// <summary>
        /// These four indices hold only because LoadConnectionImages adds its default images first
        /// and in a fixed order: group folder at 0, running status at 1, missing add-on at 2 and
        /// group root at 3. Changing that order, or caching anything before them, breaks every
        /// caller that uses these constants.
        /// </summary>
        public const int GroupImageIndex = 0;
        public const int GroupRootImageIndex = 3;
        public const int NotFoundImageIndex = 2;
        public const int RunningImageIndex = 1;
        /// <summary>
        /// Milliseconds a screenshot waits for pending paints to settle before capturing.
        /// </summary>
        public const int SSDelay = 500;
        /// <summary>
        /// Prefixes separate the key spaces of the type families, so members of different enums
        /// that share a name map to different cache entries. ConnectionType keys carry no prefix
        /// and use the bare enum name.
        /// </summary>
        private const string ApplicationToolKeyPrefix = "ApplicationTool_";
        private const string ContactKeyPrefix = "Contact_";
        private const string CredentialResolverKeyPrefix = "CredentialResolver_";
        private const string DataEntryKeyPrefix = "DataEntry_";
        private const string DocumentKeyPrefix = "Doc_";
        private const string GroupImageKey = "_Group";
        private const string GroupKeyPrefix = "Group_";
        private const string GroupRootImageKey = "_GroupRoot";
        private const string NotFoundImageKey = "_NotFound";
        private const string RunningImageKey = "_Running";
        private const string SessionToolKeyPrefix = "SessionTool_";
        private const string SyncKeyPrefix = "Sync_";

        #endregion

        #region Fields

        /// <summary>
        /// Maps an upper-cased key to a position shared by cachedSmallImages and cachedLargeImages.
        /// Every add goes through AddImageInCache or AddImageInCacheAddHoc, which append to both
        /// lists together, so the same index is valid in each. The first image stored under a key
        /// wins, and later adds with an equal key are ignored.
        /// </summary>
        private static readonly Dictionary<string, int> cachedImageKeys = new Dictionary<string, int>();
        private static readonly List<Image> cachedLargeImages = new List<Image>();
        private static readonly List<Image> cachedSmallImages = new List<Image>();
        /// <summary>
        /// Favicon cache keyed by the full favicon URL. A failed fetch stores the caller's default
        /// image, so the same URL is not requested again. Clear does not empty this cache.
        /// </summary>
        private static readonly Dictionary<string, Image> faviconList = new Dictionary<string, Image>();

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the four ImageLists once. After that they are only filled and emptied in place,
        /// because their setters are private and nothing else assigns them, so references handed
        /// out earlier stay current.
        /// </summary>
        static ImageManager()
        {
            // These resource images are fetched once here and reused, so every group lookup
            // returns the same two objects.
            GroupSmall = Resources.GroupFolderSmall;
            GroupLarge = Resources.GroupFolderLarge;

            // A 32-bit depth keeps alpha channels, and Fuchsia pixels are treated as transparent.
            // The large lists use 32×32 and the small lists 16×16, the same sizes that
            // GetLargeImage and GetSmallImage scale custom images to.
            LargeImageList = new ImageList
            {
                TransparentColor = Color.Fuchsia,
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new Size(32, 32)
            };

            SmallImageList = new ImageList
            {
                TransparentColor = Color.Fuchsia,
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new Size(16, 16)
            };

            // The shell lists are kept apart from the connection lists and are filled lazily, one
            // file extension at a time, by GetShellImageIndex. Clear leaves them untouched.
            ShellLargeImageList = new ImageList
            {
                TransparentColor = Color.Fuchsia,
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new Size(32, 32)
            };

            ShellSmallImageList = new ImageList
            {
                TransparentColor = Color.Fuchsia,
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new Size(16, 16)
            };
        }

        #endregion

        #region Properties

        /// <summary>
        /// The application images are read from the current application descriptor on each access
        /// and are not cached here.
        /// </summary>
        public static Image Application48x48
        {
            get { return ApplicationManager.Descriptor.Application48x48; }
        }

        public static Icon ApplicationIcon
        {
            get { return ApplicationManager.Descriptor.ApplicationIcon; }
        }

        public static Image ApplicationLarge
        {
            get { return ApplicationManager.Descriptor.ApplicationLarge; }
        }

        public static Image ApplicationSmall
        {
            get { return ApplicationManager.Descriptor.ApplicationSmall; }
        }

        /// <summary>
        /// For ConnectionType.Group, the default-image overloads return these images, and
        /// LoadConnectionImages caches them at index 0.
        /// </summary>
        public static Image GroupLarge { get; private set; }
        public static Image GroupSmall { get; private set; }
        public static Image Header => ApplicationManager.Descriptor.Header;
        public static ImageList LargeImageList { get; private set; }
        public static ImageList ShellLargeImageList { get; private set; }
        public static ImageList ShellSmallImageList { get; private set; }
        public static ImageList SmallImageList { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Renders a form into a bitmap the size of its client area. It returns null for a null
        /// form or a zero or negative client size, because a Bitmap cannot be created with such a
        /// dimension.
        /// </summary>
        public static Image DrawContent(Form control)
        {
            if (control == null)
            {
                return null;
            }

            Size size = control.ClientSize;

            if (size.Width <= 0 || size.Height <= 0)
            {
                return null;
            }

            var image = new Bitmap(size.Width, size.Height);
            control.DrawToBitmap(image, new Rectangle(0, 0, size.Width, size.Height));
            // After the capture, every pure black pixel becomes transparent, so black content
            // drawn by the form disappears along with any black background.
            image.MakeTransparent(Color.Black);
            return image;
        }

        /// <summary>
        /// Returns the cached index for an add-on type and loads it on first use. The add-on's
        /// images are added to the cache and also appended directly to the ImageLists, because no
        /// later AddRange step mirrors them as LoadConnectionImages does.
        /// </summary>
        public static int GetAddOnImageIndex(string connectionSubType)
        {
            if (string.IsNullOrEmpty(connectionSubType))
            {
                return NotFoundImageIndex;
            }

            // The key is the ConnectionType name, a dash and the subtype, upper-cased. This is the
            // same key that GetImageIndex(ConnectionType, string) and LoadConnectionSubTypes
            // produce for add-ons: AddOn plus GUID text gives ADDON- followed by the upper-cased
            // GUID.
            string key = ConnectionType.AddOn + "-" + connectionSubType;
            key = key.ToUpper();

            if (cachedImageKeys.ContainsKey(key))
            {
                return cachedImageKeys[key];
            }

            // The subtype must be GUID text. Anything else makes the Guid constructor throw, and
            // this method does not catch the exception.
            AddOnInfo addOnInfo = AddOnManager.GetAddOnInfo(new Guid(connectionSubType));

            // An add-on that lacks either image is not cached. The lookup therefore repeats on
            // every call and returns the not-found index each time.
            if (addOnInfo == null || addOnInfo.ImageLarge == null || addOnInfo.ImageSmall == null)
            {
                return NotFoundImageIndex;
            }

            // The cache index and the ImageList index stay equal only if the ImageLists already
            // mirror the cache, as they do right after LoadConnectionImages.
            AddImageInCache(addOnInfo.ImageSmall, addOnInfo.ImageLarge, key);
            SmallImageList.Images.Add(addOnInfo.ImageSmall);
            LargeImageList.Images.Add(addOnInfo.ImageLarge);

            return cachedImageKeys[key];
        }

        /// <summary>
        /// Each type-family overload of GetDefaultLargeImage asks that family's manager for a
        /// descriptor for the type and subtype pair. When none matches, it returns a fixed resource
        /// image, and nothing is cached.
        /// </summary>
        public static Image GetDefaultLargeImage(SyncConnectionType connectionType, string connectionSubType)
        {
            var descriptor = SyncManager.Find(connectionType, connectionSubType);
            return descriptor == null ? Resources.SyncLarge : descriptor.GetLargeImage(connectionSubType);
        }

        public static Image GetDefaultLargeImage(ContactConnectionType connectionType, string connectionSubType)
        {
            ContactTypeDescriptor descriptor = ContactTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null
                ? Resources.ContactDefaultLarge
                : descriptor.GetLargeImage(connectionSubType);
        }

        public static Image GetDefaultLargeImage(DataEntryConnectionType connectionType, string connectionSubType)
        {
            DataEntryConnectionTypeDescriptor descriptor =
                DataEntryConnectionTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null
                ? Resources.DataEntryAccountLarge
                : descriptor.GetLargeImage(connectionSubType);
        }

        /// <summary>
        /// Resolves the large image for a base connection type in this order: group folder,
        /// registered descriptor, add-on metadata, template-group resource, and finally the
        /// application's own large image.
        /// </summary>
        public static Image GetDefaultLargeImage(ConnectionType connectionType, string connectionSubType)
        {
            if (connectionType == ConnectionType.Group)
            {
                return GroupLarge;
            }

            ConnectionTypeDescriptor descriptor = ConnectionTypeManager.Find(connectionType, connectionSubType);

            // The add-on is looked up by GUID only when no descriptor is registered for the pair.
            // An unknown GUID, or an add-on without a large image, yields the missing-add-on
            // image, while text that is not a GUID throws.
            if (descriptor == null && connectionType == ConnectionType.AddOn)
            {
                AddOnInfo addOnInfo = AddOnManager.GetAddOnInfo(new Guid(connectionSubType));

                if (addOnInfo != null && addOnInfo.ImageLarge != null)
                {
                    return addOnInfo.ImageLarge;
                }

                return Resources.AddOnMissingLarge;
            }

            if (descriptor == null)
            {
                if (connectionType == ConnectionType.TemplateGroup)
                {
                    return Resources.TemplateGroupLarge;
                }
                return ApplicationLarge;
            }

            return descriptor.GetLargeImage(connectionSubType);
        }

        public static Image GetDefaultLargeImage(SessionToolConnectionType connectionType, string connectionSubType)
        {
            SessionToolConnectionTypeDescriptor descriptor =
                SessionToolConnectionTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null
                ? Resources.RibbonSessionToolLarge
                : descriptor.GetLargeImage(connectionSubType);
        }

        public static Image GetDefaultLargeImage(ApplicationToolConnectionType connectionType, string connectionSubType)
        {
            ApplicationToolConnectionTypeDescriptor descriptor =
                ApplicationToolConnectionTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null ? Resources.ToolsLarge : descriptor.GetLargeImage(connectionSubType);
        }

        /// <summary>
        /// A data entry with no connection types, or with more than one, is shown with the generic
        /// Credential data-entry image. Only a single type selects a specific image.
        /// </summary>
        public static Image GetDefaultLargeImage(DataEntryConnection dataEntryConnection)
        {
            if (dataEntryConnection == null || dataEntryConnection.ConnectionTypes.Count == 0)
            {
                return GetDefaultLargeImage(DataEntryConnectionType.Credential, string.Empty);
            }

            if (dataEntryConnection.ConnectionTypes.Count > 1)
            {
                return GetDefaultLargeImage(DataEntryConnectionType.Credential, string.Empty);
            }

            // Unlike the typed overload, this uses the descriptor's DefaultLargeImage rather than
            // GetLargeImage with the subtype. The subtype therefore selects the descriptor but not
            // the picture.
            DataEntryConnectionTypeDescriptor descriptor = DataEntryConnectionTypeManager.Find(
                dataEntryConnection.ConnectionTypes[0].DataEntryConnectionType,
                dataEntryConnection.ConnectionTypes[0].SubConnectionType);
            return descriptor == null ? Resources.DataEntryAccountLarge : descriptor.DefaultLargeImage;
        }

        public static Image GetDefaultLargeImage(CredentialResolverConnectionType connectionType, string connectionSubType)
        {
            CredentialResolverConnectionTypeDescriptor descriptor =
                CredentialTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null
                ? Resources.CredentialDefaultLarge
                : descriptor.GetLargeImage(connectionSubType);
        }

        public static Image GetDefaultLargeImage(DocumentConnectionType connectionType, string connectionSubType)
        {
            DocumentTypeDescriptor descriptor = DocumentTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null ? Resources.DocumentDefaultLarge : descriptor.GetLargeImage(connectionSubType);
        }

        public static Image GetDefaultLargeImage(GroupConnectionType connectionType, string connectionSubType)
        {
            GroupConnectionTypeDescriptor descriptor = GroupConnectionTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null ? Resources.GroupLarge : descriptor.GetLargeImage(connectionSubType);
        }

        /// <summary>
        /// The small-image overloads mirror the large ones one for one, each falling back to the
        /// matching small resource.
        /// </summary>
        public static Image GetDefaultSmallImage(SyncConnectionType connectionType, string connectionSubType)
        {
            SyncTypeDescriptor descriptor = SyncManager.Find(connectionType, connectionSubType);
            return descriptor == null ? Resources.SyncSmall : descriptor.GetSmallImage(connectionSubType);
        }

        public static Image GetDefaultSmallImage(ContactConnectionType connectionType, string connectionSubType)
        {
            ContactTypeDescriptor descriptor = ContactTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null
                ? Resources.ContactDefaultSmall
                : descriptor.GetSmallImage(connectionSubType);
        }

        public static Image GetDefaultSmallImage(DocumentConnectionType connectionType, string connectionSubType)
        {
            DocumentTypeDescriptor descriptor = DocumentTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null ? Resources.DocumentDefaultSmall : descriptor.GetSmallImage(connectionSubType);
        }

        public static Image GetDefaultSmallImage(GroupConnectionType connectionType, string connectionSubType)
        {
            GroupConnectionTypeDescriptor descriptor = GroupConnectionTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null ? Resources.GroupSmall : descriptor.GetSmallImage(connectionSubType);
        }

        public static Image GetDefaultSmallImage(DataEntryConnectionType connectionType, string connectionSubType)
        {
            DataEntryConnectionTypeDescriptor descriptor =
                DataEntryConnectionTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null ? Resources.DataEntryAccountSmall : descriptor.GetSmallImage(connectionSubType);
        }

        /// <summary>
        /// Uses the same selection as the large DataEntryConnection overload: zero or several types
        /// fall back to Credential, and a single type uses its descriptor's DefaultSmallImage.
        /// </summary>
        public static Image GetDefaultSmallImage(DataEntryConnection dataEntryConnection)
        {
            if (dataEntryConnection == null || dataEntryConnection.ConnectionTypes.Count == 0)
            {
                return GetDefaultSmallImage(DataEntryConnectionType.Credential, string.Empty);
            }

            if (dataEntryConnection.ConnectionTypes.Count > 1)
            {
                return GetDefaultSmallImage(DataEntryConnectionType.Credential, string.Empty);
            }

            DataEntryConnectionTypeDescriptor descriptor = DataEntryConnectionTypeManager.Find(
                dataEntryConnection.ConnectionTypes[0].DataEntryConnectionType,
                dataEntryConnection.ConnectionTypes[0].SubConnectionType);
            return descriptor == null ? Resources.DataEntryAccountSmall : descriptor.DefaultSmallImage;
        }

        /// <summary>
        /// Follows the same fallback order as the large ConnectionType overload and returns the
        /// small variants.
        /// </summary>
        public static Image GetDefaultSmallImage(ConnectionType connectionType, string connectionSubType)
        {
            if (connectionType == ConnectionType.Group)
            {
                return GroupSmall;
            }

            ConnectionTypeDescriptor descriptor = ConnectionTypeManager.Find(connectionType, connectionSubType);

            if (descriptor == null && connectionType == ConnectionType.AddOn)
            {
                AddOnInfo addOnInfo = AddOnManager.GetAddOnInfo(new Guid(connectionSubType));

                if (addOnInfo != null && addOnInfo.ImageSmall != null)
                {
                    return addOnInfo.ImageSmall;
                }

                return Resources.AddOnMissingSmall;
            }

            if (descriptor == null)
            {
                if (connectionType == ConnectionType.TemplateGroup)
                {
                    return Resources.TemplateGroupSmall;
                }
                return ApplicationSmall;
            }

            return descriptor.GetSmallImage(connectionSubType);
        }

        public static Image GetDefaultSmallImage(SessionToolConnectionType connectionType, string connectionSubType)
        {
            SessionToolConnectionTypeDescriptor descriptor =
                SessionToolConnectionTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null
                ? Resources.RibbonSessionToolSmall
                : descriptor.GetSmallImage(connectionSubType);
        }

        public static Image GetDefaultSmallImage(ApplicationToolConnectionType connectionType, string connectionSubType)
        {
            ApplicationToolConnectionTypeDescriptor descriptor =
                ApplicationToolConnectionTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null ? Resources.ToolsSmall : descriptor.GetSmallImage(connectionSubType);
        }

        public static Image GetDefaultSmallImage(CredentialResolverConnectionType connectionType, string connectionSubType)
        {
            CredentialResolverConnectionTypeDescriptor descriptor =
                CredentialTypeManager.Find(connectionType, connectionSubType);
            return descriptor == null
                ? Resources.CredentialDefaultSmall
                : descriptor.GetSmallImage(connectionSubType);
        }

        /// <summary>
        /// Get the favicon of a website
        /// </summary>
        /// <param name="website"></param>
        /// <param name="defaultImage"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static Image GetFavicon(string website, Image defaultImage, int timeout = 2000)
        {
            // The URL stays empty until it has been built, which tells the catch block whether
            // there is a key to cache the fallback under.
            string faviconUrl = string.Empty;

            // about:blank is answered before any parsing and is not cached.
            if (website == "about:blank")
            {
                return defaultImage;
            }


            try
            {
                // A relative or malformed address makes the Uri constructor throw. The catch block
                // then returns defaultImage without caching it, because faviconUrl is still empty.
                var uri = new Uri(website);
                if (string.IsNullOrEmpty(uri.ToString()))
                {
                    return null;
                }

                // Only the path is replaced, so the scheme, host, port and any query of the
                // website are kept. A page address such as one ending in /docs/page therefore maps
                // to /favicon.ico on the same host.
                faviconUrl = new UriBuilder(website)
                {
                    Path = "favicon.ico"
                }.Uri.ToString();

                Image cache;
                // Hits include earlier failures, whose cached value is the default image passed at
                // that time, which is not necessarily the one passed now.
                if (faviconList.TryGetValue(faviconUrl, out cache))
                {
                    return cache;
                }

                // timeout is in milliseconds and defaults to 2000. The request is synchronous, so
                // the calling thread waits for the response.
                var req = WebRequest.Create(faviconUrl);
                req.Timeout = timeout;
                var response = req.GetResponse();
                using (var responseStream = response.GetResponseStream())
                {
                    if (responseStream == null)
                    {
                        faviconList.Add(faviconUrl, defaultImage);
                        return defaultImage;
                    }
                    // A body that is not a decodable image makes Image.FromStream throw. The catch
                    // block then caches the default image under this URL.
                    var img = Image.FromStream(responseStream);
                    faviconList.Add(faviconUrl, img);
                    return img;
                }

            }
            catch (Exception exception)
            {
                // Failures are only logged at debug level and are never rethrown to the caller.
                LogManager.LogDebugError(exception);
                if (!string.IsNullOrEmpty(faviconUrl))
                {
                    faviconList.Add(faviconUrl, defaultImage);
                }
                return defaultImage;
            }
        }

        /// <summary>
        /// Gets the shell icon for a file type by pointing the shell at a real file. For a
        /// non-empty extension, an empty placeholder named File plus the extension is created in
        /// the extensions directory. An empty extension asks for the directory's own icon instead,
        /// and any error is logged silently and returns null.
        /// </summary>
        public static Icon GetIconFromExtension(string extension, bool small)
        {
            try
            {
                string filename;

                if (!string.IsNullOrEmpty(extension))
                {
                    filename = Path.Combine(FileManager.ExtensionsDirectory, "File" + extension);

                    if (!File.Exists(filename))
                    {
                        // The placeholder is created only once; it stays on disk and is reused by
                        // later calls for the same extension.
                        File.WriteAllText(filename, string.Empty);
                    }
                }
                else
                {
                    filename = FileManager.ExtensionsDirectory;
                }

                Icon retval = ImageUtils.GetIcon(filename, false, small);

                return retval;
            }
            catch (Exception exception)
            {
                LogManager.LogSilentError(exception, true);
                return null;
            }
        }

        /// <summary>
        /// Loads a display image from a file path. If the first attempt returns null, it is
        /// repeated inside a Wow64RedirectionDisabler scope that ends when the using block disposes
        /// it, so only the second attempt runs under it.
        /// </summary>
        public static Image GetImage(string fileName, int defaultWidth)
        {
            Image image = DoGetImage(fileName, defaultWidth);

            if (image != null)
            {
                return image;
            }

            using (new Business.Wow64RedirectionDisabler(100))
            {
                return DoGetImage(fileName, defaultWidth);
            }
        }

        /// <summary>
        /// Looks up an embedded resource by name. Unknown names and resources that are not images
        /// both return null.
        /// </summary>
        public static Image GetImage(string name)
        {
            return Resources.ResourceManager.GetObject(name) as Image;
        }

        /// <summary>
        /// An ID that matches no connection falls back to the application's small image rather than
        /// null.
        /// </summary>
        public static Image GetImageByConnectionID(string connectionID)
        {
            Connection connection = ConnectionManager.FindConnection(connectionID);

            if (connection != null)
            {
                return GetSmallImage(connection);
            }
            return ApplicationSmall;
        }

        /// <summary>
        /// Always encodes as PNG, whatever the source format. A null image gives null, not an empty
        /// array.
        /// </summary>
        public static byte[] GetImageBytes(Image bitmap)
        {
            var image = new MemoryStream();

            if (bitmap != null)
            {
                bitmap.Save(image, ImageFormat.Png);
                return image.ToArray();
            }

            return null;
        }


        /// <summary>
        /// Returns an index into SmallImageList and LargeImageList for a connection, or -1 for
        /// null. A custom image is found by its ImageMD5 key, which one of the two connection-image
        /// loaders cached. Otherwise the connection's type family decides which key builder runs.
        /// </summary>
        public static int GetImageIndex(Connection connection)
        {
            // check null
            if (connection == null)
            {
                return -1;
            }

            // return connection level cached image
            if (connection.HasImage)
            {
                // When custom images are disabled, a connection that carries one gets the index
                // stored under the bare AddOn key instead of its type icon.
                if (OptionManager.Options.DisableCustomImages)
                {
                    return GetImageIndex(ConnectionType.AddOn, null);
                }
                // An ImageMD5 that was never loaded returns NotFoundImageIndex. There is no
                // fallback to the type image.
                return GetImageIndexFromCache(connection.ImageMD5);
            }

            // try resolving image from cache
            switch (connection.ConnectionType)
            {
                case ConnectionType.Group:
                    return GetImageIndex(connection.GroupDetails.GroupType,
                        connection.GroupDetails.ConnectionSubType);

                case ConnectionType.Sync:
                    return GetImageIndex(connection.Sync.SyncType, connection.Sync.ConnectionSubType);

                case ConnectionType.Document:
                    return GetImageIndex(connection.Document.DocumentType, connection.Document.ConnectionSubType);

                case ConnectionType.Contact:
                    return GetImageIndex(connection.MetaInformation.ContactType,
                        connection.MetaInformation.ConnectionSubType);

                case ConnectionType.SessionTool:
                    return GetImageIndex(connection.Tools.ConnectionType, connection.Tools.ConnectionSubType);

                case ConnectionType.ApplicationTool:
                    return GetImageIndex(connection.Tools.ApplicationToolConnectionType,
                        connection.Tools.ConnectionSubType);

                case ConnectionType.DataEntry:
                    return GetImageIndex(connection.DataEntry);

                case ConnectionType.Credential:
                    return GetImageIndex(connection.Credentials.CredentialType, connection.ConnectionSubType);

                // Add-ons go through GetAddOnImageIndex, which can append the add-on's images on
                // first use.
                case ConnectionType.AddOn:
                    return GetAddOnImageIndex(connection.ConnectionSubType);
           }

            // Every other ConnectionType uses the unprefixed key built from its enum name and
            // subtype.
            return GetImageIndex(connection.ConnectionType, connection.ConnectionSubType);
        }


        /// <summary>
        /// The SessionTool and ApplicationTool lookups have no family-level fallback, so an unknown
        /// subtype returns NotFoundImageIndex directly. The key is the prefix, the enum name and,
        /// when present, a dash and the subtype; GetImageIndexFromCache upper-cases it.
        /// </summary>
        public static int GetImageIndex(SessionToolConnectionType connectionType, string connectionSubType)
        {
            string key = SessionToolKeyPrefix + connectionType;

            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key += "-" + connectionSubType;
            }

            return GetImageIndexFromCache(key);
        }

        public static int GetImageIndex(ApplicationToolConnectionType connectionType, string connectionSubType)
        {
            string key = ApplicationToolKeyPrefix + connectionType;

            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key += "-" + connectionSubType;
            }

            return GetImageIndexFromCache(key);
        }

        /// <summary>
        /// Tries the subtype-specific key first. If it is missing, the lookup falls back to the
        /// image cached under ConnectionType.Credential, and if that is missing too the result is
        /// still NotFoundImageIndex. The Document, Contact, Sync and Group overloads below follow
        /// the same two-step pattern with their own prefix and base type.
        /// </summary>
        public static int GetImageIndex(CredentialResolverConnectionType connectionType, string connectionSubType)
        {
            string key = CredentialResolverKeyPrefix + connectionType;
            int index;

            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key += "-" + connectionSubType;
            }

            index = GetImageIndexFromCache(key);

            // After LoadConnectionImages, index 2 belongs to the not-found default, so a match
            // here means the specific key was absent.
            if (index == NotFoundImageIndex)
            {
                return GetImageIndexFromCache(ConnectionType.Credential.ToString());
            }

            return index;
        }

        public static int GetImageIndex(DocumentConnectionType connectionType, string connectionSubType)
        {
            string key = DocumentKeyPrefix + connectionType;
            int index;

            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key += "-" + connectionSubType;
            }

            index = GetImageIndexFromCache(key);

            if (index == NotFoundImageIndex)
            {
                return GetImageIndexFromCache(ConnectionType.Document.ToString());
            }

            return index;
        }

        public static int GetImageIndex(ContactConnectionType connectionType, string connectionSubType)
        {
            string key = ContactKeyPrefix + connectionType;
            int index;

            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key += "-" + connectionSubType;
            }

            index = GetImageIndexFromCache(key);

            if (index == NotFoundImageIndex)
            {
                return GetImageIndexFromCache(ConnectionType.Contact.ToString());
            }

            return index;
        }

        public static int GetImageIndex(SyncConnectionType connectionType, string connectionSubType)
        {
            string key = SyncKeyPrefix + connectionType;
            int index;

            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key += "-" + connectionSubType;
            }

            index = GetImageIndexFromCache(key);

            if (index == NotFoundImageIndex)
            {
                return GetImageIndexFromCache(ConnectionType.Sync.ToString());
            }

            return index;
        }

        public static int GetImageIndex(GroupConnectionType connectionType, string connectionSubType)
        {
            string key = GroupKeyPrefix + connectionType;
            int index;

            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key += "-" + connectionSubType;
            }

            index = GetImageIndexFromCache(key);

            if (index == NotFoundImageIndex)
            {
                return GetImageIndexFromCache(ConnectionType.Group.ToString());
            }

            return index;
        }

        /// <summary>
        /// Builds the key the same way the DataEntryConnection image overloads choose their image.
        /// With no connection types or several, the key is DataEntry_ plus Credential, which is
        /// upper-cased to DATAENTRY_CREDENTIAL. With exactly one type, it is the prefix and that
        /// type's name, plus a dash and the subtype when present. An unknown key falls back to the
        /// base DataEntry image.
        /// </summary>
        public static int GetImageIndex(DataEntryConnection dataEntryConnection)
        {
            string key;
            int index;

            if (dataEntryConnection == null || dataEntryConnection.ConnectionTypes.Count == 0)
            {
                key = DataEntryKeyPrefix + DataEntryConnectionType.Credential.ToString();
            }
            else if (dataEntryConnection.ConnectionTypes.Count > 1)
            {
                key = DataEntryKeyPrefix + DataEntryConnectionType.Credential.ToString();
            }
            else
            {
                DataEntryConnectionType connectionType = dataEntryConnection.ConnectionTypes[0].DataEntryConnectionType;
                string connectionSubType = dataEntryConnection.ConnectionTypes[0].SubConnectionType;
                key = DataEntryKeyPrefix + connectionType;

                if (!string.IsNullOrEmpty(connectionSubType))
                {
                    key += "-" + connectionSubType;
                }
            }

            index = GetImageIndexFromCache(key);

            if (index == NotFoundImageIndex)
            {
                return GetImageIndexFromCache(ConnectionType.DataEntry.ToString());
            }

            return index;
        }

        /// <summary>
        /// Uses the unprefixed key shared with LoadConnectionImages and GetAddOnImageIndex; for
        /// example, ConnectionType.Group with no subtype looks up GROUP. There is no retry without
        /// the subtype when the full key is missing.
        /// </summary>
        public static int GetImageIndex(ConnectionType connectionType, string connectionSubType)
        {
            string key = connectionType.ToString();

            if (!string.IsNullOrEmpty(connectionSubType))
            {
                key += "-" + connectionSubType;
            }

            return GetImageIndexFromCache(key);
        }

        /// <summary>
        /// Returns the connection's custom image at no more than 32 pixels on a side. When there
        /// are no image bytes, it returns the type's default large image instead.
        /// </summary>
        public static Image GetLargeImage(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            // Only the raw bytes decide whether a custom image exists here. The HasImage flag used
            // by the index lookups is not checked.
            if (connection.Image == null || connection.Image.Length == 0)
            {
                switch (connection.ConnectionType)
                {
                    case ConnectionType.Credential:
                        return GetDefaultLargeImage(connection.Credentials.CredentialType, connection.Credentials.ConnectionSubType);
                    case ConnectionType.Contact:
                        return GetDefaultLargeImage(connection.MetaInformation.ContactType, connection.MetaInformation.ConnectionSubType);
                    case ConnectionType.Document:
                        return GetDefaultLargeImage(connection.Document.DocumentType, connection.Document.ConnectionSubType);
                    case ConnectionType.SessionTool:
                        return GetDefaultLargeImage(connection.Tools.ConnectionType, connection.Tools.ConnectionSubType);
                    case ConnectionType.Group:
                        return GetDefaultLargeImage(connection.GroupDetails.GroupType, connection.GroupDetails.ConnectionSubType);
                    case ConnectionType.Sync:
                        return GetDefaultLargeImage(connection.Sync.SyncType, connection.Sync.ConnectionSubType);
                    case ConnectionType.DataEntry:
                        return GetDefaultLargeImage(connection.DataEntry);
                    case ConnectionType.ApplicationTool:
                        return GetDefaultLargeImage(connection.Tools.ApplicationToolConnectionType, connection.ConnectionSubType);
                }

                return GetDefaultLargeImage(connection.ConnectionType, connection.ConnectionSubType);
            }

            // The bytes are decoded again on every call; nothing is cached.
            Bitmap image = new Bitmap(new MemoryStream(connection.Image));

            // An image wider or taller than 32 pixels is decoded a second time and stretched to
            // exactly 32×32, without keeping its aspect ratio. Both 48×48 and 64×20 become 32×32,
            // while 32×20 is returned as decoded.
            if (image.Width > 32 || image.Height > 32)
            {
                return new Bitmap(new Bitmap(new MemoryStream(connection.Image)), 32, 32);
            }

            return image;
        }

        /// <summary>
        /// Reads the cache by position. Any index outside the loaded range, including -1, returns
        /// null.
        /// </summary>
        public static Image GetLargeImage(int index)
        {
            if (index < 0 || cachedLargeImages.Count <= index)
            {
                return null;
            }

            return cachedLargeImages[index];
        }

        /// <summary>
        /// The large and small shell lookups return the same index, because GetShellImageIndex adds
        /// to both shell lists together and so keeps their positions aligned.
        /// </summary>
        public static int GetShellLargeImageIndex(string fileName)
        {
            return GetShellImageIndex(fileName);
        }

        public static int GetShellSmallImageIndex(string fileName)
        {
            return GetShellImageIndex(fileName);
        }

        public static Image GetSmallImage(int index)
        {
            if (index < 0 || cachedSmallImages.Count <= index)
            {
                return null;
            }

            return cachedSmallImages[index];
        }

        /// <summary>
        /// Returns the custom image at exactly 16×16, or the type's default small image when there
        /// are no image bytes.
        /// </summary>
        public static Image GetSmallImage(Connection connection)
        {
            if (connection == null)
            {
                return null;
            }

            if (connection.Image == null || connection.Image.Length == 0)
            {
                switch (connection.ConnectionType)
                {
                    case ConnectionType.Contact:
                        return GetDefaultSmallImage(connection.MetaInformation.ContactType, connection.MetaInformation.ConnectionSubType);
                    case ConnectionType.Credential:
                        return GetDefaultSmallImage(connection.Credentials.CredentialType, connection.Credentials.ConnectionSubType);
                    case ConnectionType.Document:
                        return GetDefaultSmallImage(connection.Document.DocumentType, connection.Document.ConnectionSubType);
                    case ConnectionType.Group:
                        return GetDefaultSmallImage(connection.GroupDetails.GroupType, connection.GroupDetails.ConnectionSubType);
                    case ConnectionType.Sync:
                        return GetDefaultSmallImage(connection.Sync.SyncType, connection.Sync.ConnectionSubType);
                    case ConnectionType.SessionTool:
                        return GetDefaultSmallImage(connection.Tools.ConnectionType, connection.Tools.ConnectionSubType);
                    case ConnectionType.DataEntry:
                        return GetDefaultSmallImage(connection.DataEntry);
                    case ConnectionType.ApplicationTool:
                        return GetDefaultSmallImage(connection.Tools.ApplicationToolConnectionType, connection.ConnectionSubType);
                }

                return GetDefaultSmallImage(connection.ConnectionType, connection.ConnectionSubType);
            }

            Bitmap image = new Bitmap(new MemoryStream(connection.Image));

            // Any size other than 16×16 is rescaled, so smaller images are enlarged as well. 24×24
            // and 8×8 both become 16×16, and 16×20 is stretched to 16×16.
            if (image.Width != 16 || image.Height != 16)
            {
                return new Bitmap(new Bitmap(new MemoryStream(connection.Image)), 16, 16);
            }

            return image;
        }

        /// <summary>
        /// Finds the position of a named image in a DevExpress ImageCollection. It returns -1 when
        /// the collection or the name is missing, or when no image has that name.
        /// </summary>
        public static int GetSmallImageIndex(ImageCollection imageList, string name)
        {
            if (imageList == null || string.IsNullOrEmpty(name))
            {
                return -1;
            }

            Image image = imageList.Images[name];

            if (image == null)
            {
                return -1;
            }

            // IndexOf searches for the image object just fetched by name. If the same object is
            // stored more than once, the first position is returned.
            return imageList.Images.IndexOf(image);
        }

        /// <summary>
        /// Tells whether image is the very object that some descriptor returns for the subtype. ==
        /// on Image compares references, so an equal-looking copy, such as one decoded from stored
        /// bytes, is not recognised.
        /// </summary>
        public static bool IsDefaultLargeImage(Image image, string connectionSubType, IConnectionTypeDescriptor[] descriptors)
        {
            if (descriptors == null || image == null)
            {
                return false;
            }

            foreach (IConnectionTypeDescriptor descriptor in descriptors)
            {
                if (descriptor.GetLargeImage(connectionSubType) == image)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Applies the same reference comparison as IsDefaultLargeImage, this time against each
        /// descriptor's small image.
        /// </summary>
        public static bool IsDefaultSmallImage(Image image, string connectionSubType, IConnectionTypeDescriptor[] descriptors)
        {
            if (descriptors == null || image == null)
            {
                return false;
            }

            foreach (ConnectionTypeDescriptor descriptor in descriptors)
            {
                if (descriptor.GetSmallImage(connectionSubType) == image)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the whole image cache and both connection ImageLists. The steps must stay in
        /// this order: Clear, the four defaults so they land at indices 0 to 3, every descriptor's
        /// base and subtype images, the custom connection images, and finally one AddRange into
        /// each ImageList. AddImageInCache ignores duplicate keys, so the first registration of a
        /// key decides its image.
        /// </summary>
        public static void LoadConnectionImages(Connection[] connections)
        {
            // reset cache

            Clear();

            // add default images
            AddImageInCache(GroupSmall, GroupLarge, GroupImageKey);
            // With the group image at 0, these three land at 1, 2 and 3, matching
            // RunningImageIndex, NotFoundImageIndex and GroupRootImageIndex.
            AddImageInCache(Resources.StatusConnectedSmall, Resources.StatusConnectedLarge, RunningImageKey);
            AddImageInCache(Resources.AddOnMissingSmall, Resources.AddOnMissingLarge, NotFoundImageKey);
            AddImageInCache(Resources.GroupRootSmall, Resources.GroupRootLarge, GroupRootImageKey);

            // add connection type images

            foreach (ConnectionTypeDescriptor descriptor in ConnectionTypeManager.Descriptors)
            {
                // Base images are requested with a null subtype and cached under the bare type
                // key. Each declared subtype value then gets its own key through
                // LoadConnectionSubTypes, and the other descriptor families below do the same with
                // their prefixes.
                string key = descriptor.ConnectionType.ToString();

                AddImageInCache(descriptor.GetSmallImage(null), descriptor.GetLargeImage(null), key);
                LoadConnectionSubTypes(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            foreach (SessionToolConnectionTypeDescriptor descriptor in SessionToolConnectionTypeManager.Descriptors)
            {
                string key = SessionToolKeyPrefix + descriptor.ConnectionType;
                AddImageInCache(descriptor.GetSmallImage(null), descriptor.GetLargeImage(null), key);
                LoadConnectionSubTypes(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            foreach (CredentialResolverConnectionTypeDescriptor descriptor in CredentialTypeManager.Descriptors)
            {
                string key = CredentialResolverKeyPrefix + descriptor.ConnectionType;
                AddImageInCache(descriptor.GetSmallImage(null), descriptor.GetLargeImage(null), key);
                LoadConnectionSubTypes(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            foreach (ApplicationToolConnectionTypeDescriptor descriptor in ApplicationToolConnectionTypeManager.Descriptors)
            {
                string key = ApplicationToolKeyPrefix + descriptor.ConnectionType;
                AddImageInCache(descriptor.GetSmallImage(null), descriptor.GetLargeImage(null), key);
                LoadConnectionSubTypes(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            foreach (DataEntryConnectionTypeDescriptor descriptor in DataEntryConnectionTypeManager.Descriptors)
            {
                string key = DataEntryKeyPrefix + descriptor.ConnectionType;
                AddImageInCache(descriptor.GetSmallImage(null), descriptor.GetLargeImage(null), key);
                LoadConnectionSubTypes(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            foreach (GroupConnectionTypeDescriptor descriptor in GroupConnectionTypeManager.Descriptors)
            {
                string key = GroupKeyPrefix + descriptor.ConnectionType;
                AddImageInCache(descriptor.GetSmallImage(null), descriptor.GetLargeImage(null), key);
                LoadConnectionSubTypes(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            foreach (SyncTypeDescriptor descriptor in SyncManager.Descriptors)
            {
                string key = SyncKeyPrefix + descriptor.ConnectionType;
                AddImageInCache(descriptor.GetSmallImage(null), descriptor.GetLargeImage(null), key);
                LoadConnectionSubTypes(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            foreach (DocumentTypeDescriptor descriptor in DocumentTypeManager.Descriptors)
            {
                string key = DocumentKeyPrefix + descriptor.ConnectionType;
                AddImageInCache(descriptor.GetSmallImage(null), descriptor.GetLargeImage(null), key);
                LoadConnectionSubTypes(key, descriptor, descriptor.ConnectionSubTypeValues);
            }

            foreach (ContactTypeDescriptor descriptor in ContactTypeManager.Descriptors)
            {
                string key = ContactKeyPrefix + descriptor.ConnectionType;
                AddImageInCache(descriptor.GetSmallImage(null), descriptor.GetLargeImage(null), key);
                LoadConnectionSubTypes(key, descriptor, descriptor.ConnectionSubTypeValues);
            }


            // add all custom connection images

            if (connections != null)
            {
                // Collects each top-level connection and its direct children. Deeper descendants
                // are not visited, so their custom images are not cached here.
                List<Connection> items = new List<Connection>();

                foreach (Connection connection in connections)
                {
                    items.Add(connection);
                    foreach (Connection connectionChild in connection.Children)
                    {
                        items.Add(connectionChild);
                    }
                }

                foreach (Connection connection in items)
                {
                    // Custom images are skipped entirely when DisableCustomImages is set, which
                    // matches GetImageIndex: in that case it never asks for an ImageMD5 key.
                    if (connection.HasImage && connection.Image != null && OptionManager.Options.DisableCustomImages == false)
                    {
                        // The same bitmap serves as both the small and the large image. Each
                        // ImageList scales it to its own ImageSize when it is added.
                        Bitmap image = new Bitmap(new MemoryStream(connection.Image));
                        // Connections with the same ImageMD5 value share one cache slot and the
                        // first bitmap decoded for it.
                        AddImageInCache(image, image, connection.ImageMD5);
                    }
                }
            }

            // sync images with image lists

            SmallImageList.Images.AddRange(cachedSmallImages.ToArray());
            // Only this step gives the ImageLists the cached images, so between Clear and here the
            // lists and the cache differ. GetAddOnImageIndex calls made after this point append to
            // both.
            LargeImageList.Images.AddRange(cachedLargeImages.ToArray());
        }

        /// <summary>
        /// Adds the custom images of connections without clearing anything. Each new image is
        /// appended to the cache and to the ImageLists at once, so their indices stay aligned.
        /// Connections whose ImageMD5 is already cached are skipped.
        /// </summary>
        public static void LoadConnectionImagesAddHoc(Connection[] connections)
        {
            if (connections != null)
            {
                List<Connection> items = new List<Connection>();

                foreach (Connection connection in connections)
                {
                    items.Add(connection);
                    foreach (Connection connectionChild in connection.Children)
                    {
                        items.Add(connectionChild);
                    }
                }

                foreach (Connection connection in items)
                {
                    // Uses the same filter and ImageMD5 keying as LoadConnectionImages.
                    if (connection.HasImage && connection.Image != null && OptionManager.Options.DisableCustomImages == false)
                    {
                        Bitmap image = new Bitmap(new MemoryStream(connection.Image));
                        AddImageInCacheAddHoc(image, image, connection.ImageMD5);
                    }
                }
            }
        }

        /// <summary>
        /// Save a image on the disk
        /// </summary>
        /// <param name="path">Path where file will be save</param>
        /// <param name="img">Image bitmap</param>
        /// <param name="quality">Quality 0 to 100</param>

        public static void SaveJpeg(string path, Image img, int quality)
        {
            // A quality outside 0 to 100 is rejected before any encoding work starts.
            if (quality < 0 || quality > 100)
            {
                throw new ArgumentOutOfRangeException("quality", "Quality must be between 0 and 100.");
            }

            // The int quality is widened to the long overload of EncoderParameter, which is the
            // value type the JPEG encoder reads for Encoder.Quality.
            EncoderParameter qualityParam = new EncoderParameter(Encoder.Quality, quality);
            ImageCodecInfo jpegCodec = GetEncoderInfo("image/jpeg");
            EncoderParameters encoderParams = new EncoderParameters(1);
            encoderParams.Param[0] = qualityParam;
            img.Save(path, jpegCodec, encoderParams);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Appends an image pair to the end of both lists and records its position under the
        /// upper-cased key. An existing key is left untouched, so a later, different image for the
        /// same key is dropped. With only the four defaults loaded, for example, the next new key
        /// gets index 4. The ImageLists are not touched.
        /// </summary>
        private static void AddImageInCache(Image smallImage, Image largeImage, string key)
        {
            key = key.ToUpper();

            if (cachedImageKeys.ContainsKey(key))
            {
                return;
            }

            cachedSmallImages.Add(smallImage);
            cachedLargeImages.Add(largeImage);
            cachedImageKeys.Add(key, cachedSmallImages.Count - 1);
        }

        /// <summary>
        /// Works like AddImageInCache but also appends to both ImageLists. ImageList positions
        /// equal cache positions afterwards only if they matched before the call.
        /// </summary>
        private static void AddImageInCacheAddHoc(Image smallImage, Image largeImage, string key)
        {
            key = key.ToUpper();

            if (cachedImageKeys.ContainsKey(key))
            {
                return;
            }

            cachedSmallImages.Add(smallImage);
            cachedLargeImages.Add(largeImage);
            cachedImageKeys.Add(key, cachedSmallImages.Count - 1);

            // add also to the image lists
            SmallImageList.Images.Add(smallImage);
            LargeImageList.Images.Add(largeImage);
        }

        /// <summary>
        /// Empties both connection ImageLists and the cache together, so positions restart at 0.
        /// The shell lists and the favicon cache are kept.
        /// </summary>
        private static void Clear()
        {
            LargeImageList.Images.Clear();
            SmallImageList.Images.Clear();

            cachedSmallImages.Clear();
            cachedLargeImages.Clear();
            cachedImageKeys.Clear();
        }

        /// <summary>
        /// Resolves a path and returns a display image, or null when the name is empty or no file
        /// exists at the resolved path.
        /// </summary>
        private static Image DoGetImage(string fileName, int defaultWidth)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            // Variables are expanded before the backslash test, so a value that expands to a full
            // path is used as it is.
            fileName = VariableManager.ExpandVariables(fileName);

            // A name without a backslash is treated as a bare program name and resolved by
            // FileManager.GetExecutablePath.
            if (!fileName.Contains(@"\"))
            {
                fileName = FileManager.GetExecutablePath(fileName);
            }

            if (!File.Exists(fileName))
            {
                return null;
            }

            // The extension match ignores case, and a file with no extension falls through to the
            // shell icon below.
            switch (StringUtils.NullToEmpty(Path.GetExtension(fileName)).ToLower())
            {
                case ".ico":
                    try
                    {
                        // Icon files are converted to bitmaps. If the file cannot be read as an
                        // Icon, the error is logged silently and the file is loaded as a plain
                        // Bitmap instead.
                        return ImageUtils.IconToBitmap(new Icon(fileName));
                    }
                    catch (Exception exception)
                    {
                        LogManager.LogSilentError(exception, true);
                        return new Bitmap(fileName);
                    }
                case ".jpg":
                case ".png":
                case ".bmp":
                    // Raster files become thumbnails sized from defaultWidth.
                    return ImageUtils.CreateFileThumbnail(new Bitmap(fileName), defaultWidth);
            }

            // Any other file, such as an executable, gives its shell icon. A defaultWidth of 16
            // asks for the small icon, and any other width asks for the large one.
            return ImageUtils.IconToBitmap(ImageUtils.GetIcon(fileName, false, defaultWidth == 16));
        }

        /// <summary>
        /// Returns the first installed GDI+ encoder whose MIME type matches exactly, or null when
        /// none does.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();

            foreach (ImageCodecInfo encoder in encoders)
            {
                if (encoder.MimeType == mimeType)
                {
                    return encoder;
                }
            }

            return null;
        }

        /// <summary>
        /// This is the single lookup point for the key-based overloads. Upper-casing here matches
        /// AddImageInCache, so keys compare without regard to case. An unknown key gives
        /// NotFoundImageIndex, never -1.
        /// </summary>
        private static int GetImageIndexFromCache(string key)
        {
            key = key.ToUpper();

            if (!cachedImageKeys.ContainsKey(key))
            {
                return NotFoundImageIndex;
            }

            return cachedImageKeys[key];
        }

        /// <summary>
        /// Returns the position of a file extension's icon in the shell ImageLists and fetches both
        /// sizes on first use. If either icon cannot be obtained, nothing is added and -1 is
        /// returned, so the next call tries again.
        /// </summary>
        private static int GetShellImageIndex(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return -1;
            }

            string extension = Path.GetExtension(fileName);
            string key = extension;

            // The extension itself is the key, so every file of one type shares an entry.
            // ImageList keys compare without regard to case, so .TXT and .txt share an entry as
            // well.
            if (!ShellSmallImageList.Images.ContainsKey(key))
            {
                Icon smallIcon = GetIconFromExtension(extension, true);
                Icon largeIcon = GetIconFromExtension(extension, false);

                // Both sizes are added together or not at all, which keeps the small and large
                // shell lists at equal positions.
                if (smallIcon != null && largeIcon != null)
                {
                    ShellSmallImageList.Images.Add(key, smallIcon);
                    ShellLargeImageList.Images.Add(key, largeIcon);
                }
                else
                {
                    return -1;
                }
            }

            return ShellSmallImageList.Images.IndexOfKey(key);
        }

        /// <summary>
        /// Caches one image pair for each declared subtype, under the parent key, a dash and the
        /// raw subtype value. AddImageInCache upper-cases the key, so the keys built by the
        /// GetImageIndex overloads match it regardless of case.
        /// </summary>
        private static void LoadConnectionSubTypes(string key, IConnectionTypeDescriptor connectionTypeDescriptor, IEnumerable<string> connectionSubTypeValues)
        {
            foreach (string connectionSubTypeValue in connectionSubTypeValues)
            {
                var subTypeKey = key + "-" + connectionSubTypeValue;
                AddImageInCache(connectionTypeDescriptor.GetSmallImage(connectionSubTypeValue), connectionTypeDescriptor.GetLargeImage(connectionSubTypeValue), subTypeKey);
            }
        }

        #endregion
    }
}
