/*
 * Wraps Azure blob storage calls for a file explorer. Every operation builds a new client from
 * AccountInfo and resolves a container, blob or virtual directory reference. Existence is then
 * checked with a FetchAttributes round trip, where not-found means absent. On top of that sit
 * listing, upload and download, plus copy, rename and delete, which fall back from file to
 * directory and recurse through subdirectories. Path helpers strip a leading slash and the
 * LocalAccount prefix to split an explorer path into a container name and a path inside it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using Daldevel.RemoteDesktopManager.Managers;

namespace RemoteDesktopManager.AddOn.AzureStorageExplorerAddOn
{
  public static class AzureStorageManager
  {
    /// <summary>
    /// Name of the zero-byte placeholder blob that CreateDirectory uploads. Blob storage
    /// directories exist only as name prefixes of existing blobs, so an empty directory needs one.
    /// </summary>
    public const string EmptyDirFile = "$$DIR$$";

    /// <summary>
    /// Prefix removed from paths together with one following character. For example, with
    /// LocalAccount "acct", "/acct/docs/a.txt" becomes "docs/a.txt".
    /// </summary>
    public static string LocalAccount { get; set; }

    public class AccountInfo
    {
      public AccountInfo()
      {
      }

      public AccountInfo(string accountName, string accountSharedKey, bool useSsl, bool useDevelopmentStorage)
      {
        AccountName = accountName;
        AccountSharedKey = accountSharedKey;
        UseSSL = useSsl;
        UseDevelopmentStorage = useDevelopmentStorage;
      }

      public string AccountName { get; set; }
      public string AccountSharedKey { get; set; }
      public bool UseDevelopmentStorage { get; set; }
      public bool UseSSL { get; set; }
    }

    /// <summary>
    /// Enumerating the containers into a list forces a real request, so bad credentials or an
    /// unreachable endpoint throw. Any exception gives false, and the previous cursor is restored
    /// on both paths.
    /// </summary>
    public static bool TestConnection(AccountInfo accountInfo)
    {
      var currentCursor = Cursor.Current;

      Cursor.Current = Cursors.WaitCursor;
      try
      {
        var blobClient = GetClient(accountInfo);
        var containers = new List<CloudBlobContainer>(blobClient.ListContainers());

        Cursor.Current = currentCursor;
        return true;
      }
      catch (Exception)
      {
        Cursor.Current = currentCursor;
        return false;
      }
    }

    public static List<CloudBlobContainer> ListContainer(AccountInfo accountInfo)
    {
      var blobClient = GetClient(accountInfo);
      return new List<CloudBlobContainer>(blobClient.ListContainers());
    }

    public static List<IListBlobItem> ListAll(AccountInfo accountInfo, string container)
    {
      var blobContainer = GetCloudBlobContainer(accountInfo, container);
      if (blobContainer == null)
        return new List<IListBlobItem>();

      return new List<IListBlobItem>(blobContainer.ListBlobs());
    }

    /// <summary>
    /// An empty directory lists the container's top level instead. If the directory listing comes
    /// back empty, the directory string is treated as a blob name, and a one-item list with that
    /// blob reference is returned, so a path to a single file lists that file.
    /// </summary>
    public static List<IListBlobItem> ListAll(AccountInfo accountInfo, string container, string directory)
    {
      if (string.IsNullOrEmpty(directory))
        return ListAll(accountInfo, container);

      var cloudBlobDirectory = GetDirectoryReference(accountInfo, container, directory);
      if (cloudBlobDirectory == null)
        return new List<IListBlobItem>();

      var items = cloudBlobDirectory.ListBlobs();

      var returnList = new List<IListBlobItem>(items);
      if (returnList.Count != 0)
        return returnList;

      var filenameItems = GetFileReference(accountInfo, container, directory);
      returnList.Add(filenameItems);
      return returnList;
    }

    /// <summary>
    /// Lists one level and keeps only the virtual directory entries, dropping blobs.
    /// </summary>
    public static List<CloudBlobDirectory> ListDirectories(AzureStorageManager.AccountInfo accountInfo, string container, string directory)
    {
      var cloudBlobDirectory = GetDirectoryReference(accountInfo, container, directory);
      var returnList = new List<CloudBlobDirectory>();

      var items = cloudBlobDirectory.ListBlobs();
      foreach (var item in items)
      {
        if (item is CloudBlobDirectory)
          returnList.Add(item as CloudBlobDirectory);
      }
      return returnList;
    }

    public static List<CloudBlobDirectory> ListDirectories(AzureStorageManager.AccountInfo accountInfo, string container)
    {
      var blobClient = GetCloudBlobContainer(accountInfo, container);
      if (blobClient == null)
        return new List<CloudBlobDirectory>();

      var returnList = new List<CloudBlobDirectory>();

      var items = blobClient.ListBlobs();
      foreach (var item in items)
      {
        if (item is CloudBlobDirectory)
          returnList.Add(item as CloudBlobDirectory);
      }
      return returnList;
    }

    /// <summary>
    /// A null directory gives an empty list. This is how CopyDirectory and DeleteDirectory end up
    /// doing nothing when GetDirectoryReference finds no container.
    /// </summary>
    public static List<CloudBlobDirectory> ListDirectories(CloudBlobDirectory directory)
    {
      if (directory == null)
        return new List<CloudBlobDirectory>();
      
      var returnList = new List<CloudBlobDirectory>();

      var items = directory.ListBlobs();
      foreach (var item in items)
      {
        if (item is CloudBlobDirectory)
          returnList.Add(item as CloudBlobDirectory);
      }
      return returnList;
    }

    public static List<CloudBlockBlob> ListFiles(AzureStorageManager.AccountInfo accountInfo, string container)
    {
      var cloudBlobContainer = GetCloudBlobContainer(accountInfo, container);
      if (cloudBlobContainer == null)
        return new List<CloudBlockBlob>();
      
      var returnList = new List<CloudBlockBlob>();

      var items = cloudBlobContainer.ListBlobs();
      foreach (var item in items)
      {
        if (item is CloudBlockBlob)
          returnList.Add(item as CloudBlockBlob);
      }
      return returnList;
    }

    /// <summary>
    /// Keeps only block blobs found directly in the directory; subdirectories are skipped.
    /// </summary>
    public static List<CloudBlockBlob> ListFiles(CloudBlobDirectory directory)
    {
      if (directory == null)
        return new List<CloudBlockBlob>();

      var returnList = new List<CloudBlockBlob>();

      var items = directory.ListBlobs();
      foreach (var item in items)
      {
        if (item is CloudBlockBlob)
          returnList.Add(item as CloudBlockBlob);
      }
      return returnList;
    }

    /// <summary>
    /// Returns localPath relative to the prefix fullPath. With LocalAccount empty,
    /// SubstractPath("docs", "/docs/a/b.txt") trims to "docs/a/b.txt", cuts off "docs" leaving
    /// "/a/b.txt", and returns "a/b.txt". If localPath does not start with fullPath, fullPath
    /// itself is returned with its slashes trimmed.
    /// </summary>
    public static string SubstractPath(string fullPath, string localPath)
    {
      localPath = localPath.TrimStart('/');
      if (!string.IsNullOrEmpty(LocalAccount) && localPath.StartsWith(LocalAccount))
        localPath = localPath.Remove(0, LocalAccount.Length + 1);

      var fullP = fullPath;
      if (localPath.StartsWith(fullP))
        fullP = localPath.Substring(fullP.Length, localPath.Length - fullP.Length);
      return fullP.Trim('/');
    }

    /// <summary>
    /// Returns the first path segment after stripping. "/docs/a/b.txt" gives "docs", and a path
    /// with no slash is returned whole.
    /// </summary>
    public static string GetContainerName(string path)
    {
      if (string.IsNullOrEmpty(path))
        return string.Empty;

      path = path.TrimStart('/');
      if (!string.IsNullOrEmpty(LocalAccount) && path.StartsWith(LocalAccount))
        path = path.Remove(0, LocalAccount.Length + 1);

      if (!path.Contains("/"))
        return path;
      var slashindex = path.IndexOf("/");
      return path.Substring(0, slashindex);
    }

    /// <summary>
    /// Returns null for an empty name or a missing container. Tag carries the blob reference so
    /// callers can act on it later.
    /// </summary>
    public static FileExplorerFileInfo GetFileInfo(AzureStorageManager.AccountInfo accountInfo, string container, string fileName)
    {
      if (string.IsNullOrEmpty(fileName))
        return null;

      var file = GetFileReference(accountInfo, container, fileName);
      if (file == null)
        return null;

      var item = new FileExplorerFileInfo()
      {
        FullPath = container + "/" + fileName,
        IsDirectory = false,
        IsRoot = false,
        LastModified = file.Properties.LastModifiedUtc,
        Name = System.IO.Path.GetFileName(fileName),
        Size = file.Properties.Length,
        Tag = file
      };

      return item;
    }

    /// <summary>
    /// Drops the container segment: "/docs/a/b.txt" gives "a/b.txt".
    /// </summary>
    public static string GetPathOnly(string fullPath)
    {
      var containerName = GetContainerName(fullPath);
      return SubstractPath(containerName, fullPath);
    }

    public static bool Copy(AzureStorageManager.AccountInfo accountInfo, string sourceContainer, string sourceFileName, string destinationContainer, string destinationFileName)
    {
      return Copy(accountInfo, sourceContainer, sourceFileName, destinationContainer, destinationFileName, false);
    }

    /// <summary>
    /// If the source is not an existing blob, it is treated as a directory and copied recursively.
    /// That also happens when its container is missing, because the reference is then null.
    /// fileOnly turns the fallback off so a missing source just returns false.
    /// </summary>
    public static bool Copy(AzureStorageManager.AccountInfo accountInfo, string sourceContainer, string sourceFileName, string destinationContainer, string destinationFileName, bool fileOnly)
    {
      var fromBlob = GetBlobReference(accountInfo, sourceContainer, sourceFileName, false);
      var toBlob = GetBlobReference(accountInfo, destinationContainer, destinationFileName, false);

      if (!Exists(fromBlob))
      {
        if (fileOnly)
          return false;

        return CopyDirectory(accountInfo, sourceContainer, sourceFileName, destinationContainer, destinationFileName);
      }

      toBlob.CopyFromBlob(fromBlob);
      return true;
    }

    /// <summary>
    /// Subdirectories are copied first. Each is re-rooted under destinationDir by working out its
    /// path relative to sourceDir. For example, with sourceDir "a" and destinationDir "x", a
    /// directory whose URI path is "/docs/a/b/" becomes "a/b", then "b", then "x/b". Files are
    /// copied with fileOnly set, so a file can never trigger a directory copy. The method always
    /// returns true once it finishes.
    /// </summary>
    public static bool CopyDirectory(AzureStorageManager.AccountInfo accountInfo, string sourceContainer, string sourceDir, string destinationContainer, string destinationDir)
    {
      CloudBlobDirectory cloudDir = GetDirectoryReference(accountInfo, sourceContainer, sourceDir);

      List<CloudBlobDirectory> dirs = ListDirectories(cloudDir);
      foreach (var cloudBlobDirectory in dirs)
      {
        var s = GetPathOnly(cloudBlobDirectory.Uri.LocalPath);
        var str = SubstractPath(sourceDir, s);
        str = destinationDir + "/" + str;
        CopyDirectory(accountInfo, sourceContainer, s, destinationContainer, str);
      }

      var files = ListFiles(cloudDir);
      foreach (var cloudBlockBlob in files)
      {
        var filename = System.IO.Path.GetFileName(cloudBlockBlob.Uri.LocalPath);
        filename = destinationDir + "/" + filename;
        Copy(accountInfo, sourceContainer, cloudBlockBlob.Uri.ToString(), destinationContainer, filename, true);
      }
      return true;
    }

    /// <summary>
    /// Rename is done as a copy followed by a delete. If the copy fails, nothing is deleted. The
    /// source is removed as a file if possible, otherwise as a directory.
    /// </summary>
    public static bool Rename(AccountInfo accountInfo, string container, string path, string newFilename)
    {
      if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(newFilename))
        return false;

      return Copy(accountInfo, container, path, container, newFilename) && (DeleteFile(accountInfo, container, path) || DeleteDirectory(accountInfo, container, path));
    }

    /// <summary>
    /// The container is created if it does not exist. After the upload, a second request stores the
    /// content type from FileManager.GetMIMEType, except when it is "application/unknown".
    /// </summary>
    public static bool Upload(AzureStorageManager.AccountInfo accountInfo, string container, string fileName, string destinationFileName)
    {
      var blob = GetBlobReference(accountInfo, container, destinationFileName, true);
      if (blob == null)
        return false;

      blob.UploadFile(fileName);

      var t = FileManager.GetMIMEType(fileName);
      if (t == "application/unknown")
        return true;

      blob.Properties.ContentType = t;
      blob.SetProperties();
      return true;
    }

    /// <summary>
    /// Creates the container if missing; an empty array stores a zero-byte blob, which is how
    /// CreateDirectory uses it.
    /// </summary>
    public static bool UploadFromBytes(AzureStorageManager.AccountInfo accountInfo, string container, string fileName, byte[] data)
    {
      var blob = GetBlobReference(accountInfo, container, fileName, true);
      if (blob == null)
        return false;
      blob.UploadByteArray(data);
      return true;
    }

    public static bool UploadFromStream(AzureStorageManager.AccountInfo accountInfo, string container, string fileName, Stream data)
    {
      var blob = GetBlobReference(accountInfo, container, fileName, true);
      if (blob == null)
        return false;
      blob.UploadFromStream(data);
      return true;
    }

    /// <summary>
    /// Existence is checked first, so a missing blob or container returns false instead of throwing
    /// from the download.
    /// </summary>
    public static bool Download(AzureStorageManager.AccountInfo accountInfo, string container, string fileName, string destinationFileName)
    {
      var blob = GetBlobReference(accountInfo, container, fileName, false);
      if (!Exists(blob))
        return false;
      blob.DownloadToFile(destinationFileName);
      return true;
    }

    /// <summary>
    /// ToArray rewinds the stream before reading, because the stream is left at its end after the
    /// download.
    /// </summary>
    public static byte[] DownloadToBytes(AzureStorageManager.AccountInfo accountInfo, string container, string fileName)
    {
      var s = DownloadToStream(accountInfo, container, fileName);
      if (s == null)
        return null;
      return ToArray(s);
    }

    /// <summary>
    /// The returned stream is positioned at its end, so callers must rewind it before reading.
    /// </summary>
    public static Stream DownloadToStream(AzureStorageManager.AccountInfo accountInfo, string container, string fileName)
    {
      var blob = GetBlobReference(accountInfo, container, fileName, false);
      if (!Exists(blob))
        return null;

      var stream = new MemoryStream();
      blob.DownloadToStream(stream);
      return stream;
    }

    /// <summary>
    /// Optional hook that replaces the downloaded bytes before they are written to the response.
    /// </summary>
    public delegate byte[] ProcessReadData(byte[] data);

    public static void DownloadFromAzureStorage(HttpContext context, string fileName, string azureFileName, string azureContainer, AccountInfo accountInfo)
    {
      DownloadFromAzureStorage(context, fileName, azureFileName, azureContainer, accountInfo, null);
    }

    /// <summary>
    /// The whole blob is buffered in memory. Content-Length is taken from the bytes after the hook
    /// runs, so it matches what is actually written even if the hook changes the length.
    /// Response.End stops the request after the flush, so nothing after this call in the page runs.
    /// </summary>
    public static void DownloadFromAzureStorage(HttpContext context, string fileName, string azureFileName, string azureContainer, AccountInfo accountInfo, ProcessReadData processReadData)
    {
      var blob = GetFileReference(accountInfo, azureContainer, azureFileName);
      using (var stream = new MemoryStream())
      {
        blob.DownloadToStream(stream);
        stream.Position = 0;
        context.Response.ContentType = blob.Properties.ContentType;    
        context.Response.AppendHeader("Content-Disposition", String.Format("attachment; filename=\"{0}\"", fileName));
        var bytes = stream.ToArray();
        if (processReadData != null)
          bytes = processReadData(bytes);
        context.Response.AddHeader("Content-Length", bytes.Length.ToString());
        context.Response.BinaryWrite(bytes);
      }

      context.Response.Flush();
      context.Response.End();
    }

    /// <summary>
    /// Tries the file first. DeleteIfExists returns false when no such blob exists, and the name is
    /// then deleted as a directory, which returns true.
    /// </summary>
    public static bool Delete(AzureStorageManager.AccountInfo accountInfo, string container, string fileName)
    {
      return DeleteFile(accountInfo, container, fileName) || DeleteDirectory(accountInfo, container, fileName);
    }

    /// <summary>
    /// Returns false when the container does not exist; otherwise deletes it and returns true.
    /// </summary>
    public static bool DeleteContainer(AzureStorageManager.AccountInfo accountInfo, string container)
    {
      var containerRef = GetCloudBlobContainer(accountInfo, container);
      if (!Exists(containerRef))
        return false;

      containerRef.Delete();
      return true;
    }

    public static bool DeleteFile(AzureStorageManager.AccountInfo accountInfo, string container, string fileName)
    {
      var blob = GetBlobReference(accountInfo, container, fileName, false);
      return blob.DeleteIfExists();
    }

    /// <summary>
    /// Deletes depth-first: subdirectories are deleted recursively, addressed by their full URI,
    /// then the blobs directly inside this directory. A missing container yields empty lists, and
    /// the result is true.
    /// </summary>
    public static bool DeleteDirectory(AzureStorageManager.AccountInfo accountInfo, string container, string directory)
    {
      var cloudBlobDirectory = GetDirectoryReference(accountInfo, container, directory);

      List<CloudBlobDirectory> dirs = ListDirectories(cloudBlobDirectory);
      foreach (var cloudBlobDirectory1 in dirs)
      {
        DeleteDirectory(accountInfo, container, cloudBlobDirectory1.Uri.ToString());
      }

      var files = ListFiles(cloudBlobDirectory);
      foreach (var cloudBlockBlob in files)
      {
        cloudBlockBlob.DeleteIfExists();
      }
      return true;
    }

    /// <summary>
    /// A trailing slash is added before the placeholder name, so "logs" becomes the blob
    /// "logs/$$DIR$$".
    /// </summary>
    public static bool CreateDirectory(AzureStorageManager.AccountInfo accountInfo, string containerName, string directory)
    {
      if (!directory.EndsWith("/"))
        directory += "/";
      var filename = directory + EmptyDirFile;
      UploadFromBytes(accountInfo, containerName, filename, new byte[0]);
      return true;
    }

    /// <summary>
    /// createContainer is true only for writes. The result is null when the container still does
    /// not exist, so reads on a missing container report absence.
    /// </summary>
    private static CloudBlob GetBlobReference(AzureStorageManager.AccountInfo accountInfo, string container, string fileName, bool createContainer)
    {
      var containerRef = GetCloudBlobContainer(accountInfo, container);
      if (createContainer)
        containerRef.CreateIfNotExist();

      if (!Exists(containerRef))
        return null;
      return containerRef.GetBlobReference(fileName);
    }

    /// <summary>
    /// Development storage ignores the account name and key. Otherwise the credentials and the SSL
    /// flag decide the endpoint.
    /// </summary>
    private static CloudBlobClient GetClient(AzureStorageManager.AccountInfo accountInfo)
    {
      if (accountInfo.UseDevelopmentStorage)
        return CloudStorageAccount.DevelopmentStorageAccount.CreateCloudBlobClient();

      var storageCredentialsAccountAndKey = new StorageCredentialsAccountAndKey(accountInfo.AccountName, accountInfo.AccountSharedKey);
      var cloudStorageAccount = new CloudStorageAccount(storageCredentialsAccountAndKey, accountInfo.UseSSL);
      return cloudStorageAccount.CreateCloudBlobClient();
    }

    public static CloudBlobDirectory GetDirectoryReference(AzureStorageManager.AccountInfo accountInfo, string container, string directory)
    {
      var containerRef = GetCloudBlobContainer(accountInfo, container);
      if (!Exists(containerRef))
        return null;

      return containerRef.GetDirectoryReference(directory);
    }

    public static CloudBlob GetFileReference(AzureStorageManager.AccountInfo accountInfo, string container, string fileName)
    {
      var containerRef = GetCloudBlobContainer(accountInfo, container);
      if (!Exists(containerRef))
        return null;

      return containerRef.GetBlobReference(fileName);
    }

    private static CloudBlobContainer GetCloudBlobContainer(AzureStorageManager.AccountInfo accountInfo, string container)
    {
      var blobClient = GetClient(accountInfo);
      return blobClient.GetContainerReference(container);
    }

    /// <summary>
    /// Only ResourceNotFound counts as absent; any other storage error propagates to the caller.
    /// </summary>
    private static bool Exists(CloudBlob blob)
    {
      if (blob == null)
        return false;
      try
      {
        blob.FetchAttributes();
        return true;
      }
      catch (StorageClientException e)
      {
        if (e.ErrorCode == StorageErrorCode.ResourceNotFound)
          return false;

        throw;
      }
    }

    /// <summary>
    /// Same rule for containers: not found gives false, and other storage errors are rethrown.
    /// </summary>
    private static bool Exists(CloudBlobContainer container)
    {
      if (container == null)
        return false;

      try
      {
        container.FetchAttributes();
        return true;
      }
      catch (StorageClientException e)
      {
        if (e.ErrorCode == StorageErrorCode.ResourceNotFound)
          return false;

        throw;
      }
    }

    /// <summary>
    /// Rewinds to the start and reads stream.Length bytes in a single Read call into an array of
    /// that size. The length is cast to int, so it must fit in an int.
    /// </summary>
    public static byte[] ToArray(Stream stream)
    {
      if (stream == null)
      {
        return null;
      }

      stream.Position = 0;
      var result = new byte[stream.Length];
      stream.Read(result, 0, (int)stream.Length);

      return result;
    }
  }
}
