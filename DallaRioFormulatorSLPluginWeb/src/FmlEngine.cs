/*
 * An ASP.NET web service gives each client session its own formula-editing engine object from
 * fmljuiceLib and exposes its operations as web methods. GetFmlObj creates the engine on first use
 * with a licence key from app settings and keeps it in Session state, so every later call in that
 * session acts on the same document. Most editing methods push the client's selection into the
 * engine, perform one action, then return the updated selection, the undo count and an XML dump of
 * the document. The image methods swap in uniform indents around an export and then put the old
 * indents back. Failures are appended to a log file named in app settings.
 */
using System;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.Services;
using System.Web.Configuration;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.ComponentModel;
using fmljuiceLib;

namespace DallaRio.Formulator.SLPlugin.Web
{
	/// <summary>
	/// Every web method passes true as the first WebMethod argument, which enables session state;
	/// without it Session["FmlObj"] would not survive between requests.
	/// </summary>
	[ToolboxItem(false)]
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	[WebService(Namespace = "http://dallario.com/SLPlugin")]
	public class FmlEngine : System.Web.Services.WebService
	{
		/// <summary>
		/// Writes one timestamped line, plus the exception message on a following line when e is
		/// given, to the file named by FmlEngineLogFile. It returns silently if reading the setting
		/// throws ConfigurationErrorsException.
		/// </summary>
		private void Log(string message, Exception e)
		{
			string logFile = "";
			try
			{
				logFile = WebConfigurationManager.AppSettings["FmlEngineLogFile"];
			}
			catch (ConfigurationErrorsException)
			{
				return;
			}

			string m;
			// The true argument opens the file in append mode, so earlier entries are kept.
			using (StreamWriter sw = new StreamWriter(Server.MapPath(logFile), true))
			{
				if (e != null)
					m = DateTime.Now + ": " + message + "\n" + e.Message;
				else
					m = DateTime.Now + ": " + message;
				sw.WriteLine(m);
				sw.Close();
			}
		}

		/// <summary>
		/// Returns this session's engine, creating it on first call. It returns null if the config
		/// read or the construction or licensing throws; nothing is stored in that case, so the
		/// next call tries again.
		/// </summary>
		private FmlEngineClass GetFmlObj()
		{
			if (Session["FmlObj"] == null)
			{
				string licenseKey = "";
				try
				{
					licenseKey = WebConfigurationManager.AppSettings["FmlJuiceLicenseKey"];
				}
				catch (ConfigurationErrorsException e)
				{
					Log("Failed to create Formulator Juice object", e);
					return null;
				}

				FmlEngineClass obj;
				try
				{
					obj = new FmlEngineClass();
					obj.SetLicenseKey(licenseKey);
					// The object is stored only after SetLicenseKey succeeds, so a failed licence
					// leaves the session slot empty.
					Session["FmlObj"] = obj;
				}
				catch (Exception e)
				{
					Log("Failed to create Formulator Juice object", e);
					return null;
				}
			}
			return (FmlEngineClass)Session["FmlObj"];
		}

		/// <summary>
		/// Loads the MathML into the session document and returns the engine's XML dump, or an
		/// empty string when no engine could be obtained.
		/// </summary>
		[WebMethod(true, Description = "Sets given MathML and returns dump of inner document representation.")]
		public string SetMathML(string strMathML)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			string strDump = "";
			if (fmlObj != null)
			{
				fmlObj.SetMathML(strMathML);
				fmlObj.GetXmlDump(out strDump);
			}
			else
				Log("SetMathML failed", null);

			return strDump;
		}

		[WebMethod(true, Description = "Gets document indents.")]
		public void GetIndents(out double left, out double top, out double right, out double bottom)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			if (fmlObj != null)
				fmlObj.GetIndents(out left, out top, out right, out bottom);
			else
			{
				// All four indents are set to -1 to tell the caller that no engine was available.
				left = top = right = bottom = -1;
				Log("GetIndents failed", null);
			}
		}

		[WebMethod(true, Description = "Returns math toolbar buttons description.")]
		public void GetSubSetDesc(int toolbarId, out string title, out string[] names, out string[] ids, out byte[] img)
		{
			object namesObj;
			object idsObj;
			// The engine returns names and ids as plain objects, which are cast to string arrays
			// below.
			GetFmlObj().GetSubSetDesc((uint)toolbarId, out title, out namesObj, out idsObj);

			object imgArray;
			int w;
			int h;
			int stride;
			uint format;
			GetFmlObj().GetSubSetImage((uint)toolbarId, 0, out w, out h, out stride, out format, out imgArray);

			names = (string[])namesObj;
			ids = (string[])idsObj;

			// The engine returns raw pixel rows plus width, height, stride and format. They are
			// copied into unmanaged memory because this Bitmap constructor reads pixels from a
			// pointer. For example, a stride of 400 and a height of 20 need at least 8000 bytes.
			byte[] byteImgArray = (byte[])imgArray;
			IntPtr imgBits = Marshal.AllocHGlobal(byteImgArray.Length);
			try
			{
				for (int i = 0; i < byteImgArray.Length; i++)
					Marshal.WriteByte(imgBits, i, byteImgArray[i]);
				// The engine's format value is cast straight to PixelFormat, so it must be a valid
				// PixelFormat value.
				using (Bitmap pBmp = new Bitmap(w, h, stride, (PixelFormat)format, imgBits))
				{
					// encode bitmap as JPEG
					System.IO.MemoryStream ms = new System.IO.MemoryStream();
					pBmp.Save(ms, ImageFormat.Jpeg);
					img = ms.ToArray();
				}
			}
			finally
			{
				// Freed only after the using block has disposed the bitmap, because the bitmap
				// reads from this buffer for as long as it exists.
				Marshal.FreeHGlobal(imgBits);
			}
		}

		[WebMethod(true, Description = "Returns math toolbar button subset description.")]
		public void GetSubSetItemDesc(int toolbarId, int buttonId, out int rows, out int cols, out string[] tips, out string[] ids)
		{
			object idsObj;
			object tipsObj;
			// Rows and cols give the grid layout of the button's subset; tips and ids are cast
			// from object to string arrays.
			GetFmlObj().GetSubSetItemDesc((uint)toolbarId, (uint)buttonId, out rows, out cols, out tipsObj, out idsObj);

			tips = (string[])tipsObj;
			ids = (string[])idsObj;
		}

		/// <summary>
		/// sel is round-tripped: the client's selection is applied first so the click acts on what
		/// the client sees, and the engine's resulting selection is written back to sel.
		/// </summary>
		[WebMethod(true, Description = "Emulates toolbar button click.")]
		public string EmulateToolBarButton(string buttonId, ref string sel, out int undoCount)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			fmlObj.SetSelection(sel);
			fmlObj.EmulateToolBarButton(buttonId);
			fmlObj.GetSelection(out sel);
			fmlObj.GetUndoCount(out undoCount);
			string dump;
			fmlObj.GetXmlDump(out dump);
			return dump;
		}
		
		/// <summary>
		/// Same selection round-trip as a button click, but feeds one character code to the engine.
		/// </summary>
		[WebMethod(true, Description = "Emulates char event.")]
		public string Char(uint charCode, ref string sel, out int undoCount)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			fmlObj.SetSelection(sel);
			fmlObj.Char(charCode);
			fmlObj.GetSelection(out sel);
			fmlObj.GetUndoCount(out undoCount);
			string dump;
			fmlObj.GetXmlDump(out dump);
			return dump;
		}
		
		/// <summary>
		/// Same round-trip for a delete keystroke.
		/// </summary>
		[WebMethod(true, Description = "Emulates delete event.")]
		public string Delete(ref string sel, out int undoCount)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			fmlObj.SetSelection(sel);
			fmlObj.Delete();
			fmlObj.GetSelection(out sel);
			fmlObj.GetUndoCount(out undoCount);
			string dump;
			fmlObj.GetXmlDump(out dump);
			return dump;
		}
		
		/// <summary>
		/// Same round-trip for a backspace keystroke.
		/// </summary>
		[WebMethod(true, Description = "Emulates backspace event.")]
		public string Backspace(ref string sel, out int undoCount)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			fmlObj.SetSelection(sel);
			fmlObj.BackSpace();
			fmlObj.GetSelection(out sel);
			fmlObj.GetUndoCount(out undoCount);
			string dump;
			fmlObj.GetXmlDump(out dump);
			return dump;
		}
		
		/// <summary>
		/// Passing false leaves the document unchanged, so no undo count or dump is returned, only
		/// the copied text and the selection.
		/// </summary>
		[WebMethod(true, Description = "Copy.")]
		public string Copy(ref string sel)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			fmlObj.SetSelection(sel);
			string txt;
			fmlObj.Copy(out txt, false);
			fmlObj.GetSelection(out sel);
			return txt;
		}
		
		/// <summary>
		/// Uses the same engine Copy call with true. Because the document can change, it also
		/// returns the undo count and the dump through strDump, while the copied text is the return
		/// value.
		/// </summary>
		[WebMethod(true, Description = "Cut.")]
		public string Cut(out string strDump, ref string sel, out int undoCount)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			fmlObj.SetSelection(sel);
			string txt;
			fmlObj.Copy(out txt, true);
			fmlObj.GetSelection(out sel);
			fmlObj.GetUndoCount(out undoCount);
			fmlObj.GetXmlDump(out strDump);
			return txt;
		}
		
		/// <summary>
		/// Inserts the given text at the client's selection and returns the new dump.
		/// </summary>
		[WebMethod(true, Description = "Paste.")]
		public string Paste(string strText, ref string sel, out int undoCount)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			fmlObj.SetSelection(sel);
			fmlObj.Paste(strText);
			fmlObj.GetSelection(out sel);
			fmlObj.GetUndoCount(out undoCount);
			string dump;
			fmlObj.GetXmlDump(out dump);
			return dump;
		}

		/// <summary>
		/// Returns an empty string and logs when no engine is available.
		/// </summary>
		[WebMethod(true, Description = "Returns the string with current MathML.")]
		public string GetMathML()
		{
			FmlEngineClass fmlObj = GetFmlObj();
			string	strMathML;
			if (fmlObj != null)
				fmlObj.GetMathML(out strMathML);
			else
			{
				strMathML = "";
				Log("GetMathML failed", null);
			}
			return strMathML;
		}

		/// <summary>
		/// Returns the engine's shortcut description, or an empty string when no engine is
		/// available.
		/// </summary>
		[WebMethod(true, Description = "GetShotcuts")]
		public string GetShotcuts()
		{
			FmlEngineClass fmlObj = GetFmlObj();
			string str;
			if (fmlObj != null)
				fmlObj.GetShotcuts(out str);
			else
			{
				str = "";
				Log("GetShotcuts failed", null);
			}
			return str;
		}

		/// <summary>
		/// No selection is sent in; the selection after undoing comes from the engine and is
		/// returned with both the undo and redo counts.
		/// </summary>
		[WebMethod(true, Description = "Undo")]
		public string Undo(out string sel, out int undoCount, out int redoCount)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			fmlObj.Undo();
			fmlObj.GetSelection(out sel);
			fmlObj.GetUndoCount(out undoCount);
			fmlObj.GetRedoCount(out redoCount);
			string dump;
			fmlObj.GetXmlDump(out dump);
			return dump;
		}

		/// <summary>
		/// Mirrors Undo, with the same outputs after a redo.
		/// </summary>
		[WebMethod(true, Description = "Redo")]
		public string Redo(out string sel, out int undoCount, out int redoCount)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			fmlObj.Redo();
			fmlObj.GetSelection(out sel);
			fmlObj.GetUndoCount(out undoCount);
			fmlObj.GetRedoCount(out redoCount);
			string dump;
			fmlObj.GetXmlDump(out dump);
			return dump;
		}

		/// <summary>
		/// The preset number goes to the engine unchecked; if no engine is available, the failure
		/// is only logged.
		/// </summary>
		[WebMethod(true, Description = "Select editing preset: 0..4")]
		public void SelectPreset(int preset)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			if (fmlObj != null)
			{
				fmlObj.SelectPreset(preset);
				return;
			}
			Log("SelectPreset failed", null);
		}
		/// <summary>
		/// Saves the current indents, applies the same indent on all four sides, exports, then
		/// restores them, so the session document keeps its own indents. format is passed by ref
		/// but is not reassigned here.
		/// </summary>
		[WebMethod(true, Description = "Get image file (bmp, gif, jpeg, png) as byte massive.")]
		public byte[] GetImage(ref string format, int dpi, double indents)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			object img;
			double l, t, r, b;
			fmlObj.GetIndents(out l, out t, out r, out b);
			fmlObj.SetIndents(indents, indents, indents, indents);
			fmlObj.ExportImage(format, dpi, out img);
			fmlObj.SetIndents(l, t, r, b);
			return (byte[])img;
		}

		/// <summary>
		/// Replays an array of event codes in one request, with the same selection round-trip as
		/// the single-event methods.
		/// </summary>
		[WebMethod(true, Description = "Emulates events queue.")]
		public string Queue(uint[] eQueue, ref string sel, out int undoCount)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			fmlObj.SetSelection(sel);
			fmlObj.Queue(eQueue);
			fmlObj.GetSelection(out sel);
			fmlObj.GetUndoCount(out undoCount);
			string dump;
			fmlObj.GetXmlDump(out dump);
			return dump;
		}

		[WebMethod(true, Description = "Export image (bmp, gif, jpeg, png).")]
		public void ExportImage(string pathOnServer, int dpi, double indents)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			object img;
			// The file extension chooses the export format; "jpg" becomes "jpeg" before the check
			// and before it is passed to the engine.
			string imgExt = Path.GetExtension(pathOnServer).TrimStart('.');
			if (imgExt == "jpg")
				imgExt = "jpeg";
			if (!IsImageExtension(imgExt))
			{
				Log("ExportImage failed: unsupported image format", null);
				return;
			}
			// the image is written only inside the export folder that Web.config names
			string exportFolder = Path.GetFullPath(Server.MapPath(WebConfigurationManager.AppSettings["FmlEngineExportFolder"]));
			// A trailing separator is added so that a folder such as C:\exp does not prefix-match
			// C:\export2\a.png.
			exportFolder = exportFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			// If pathOnServer is rooted, Path.Combine returns it as is. GetFullPath also resolves
			// ".." segments, so either case that leaves the folder fails the ordinal StartsWith
			// check below.
			string imgPath = Path.GetFullPath(Path.Combine(exportFolder, pathOnServer));
			if (!imgPath.StartsWith(exportFolder, StringComparison.Ordinal))
			{
				Log("ExportImage failed: path outside the export folder", null);
				return;
			}
			double l, t, r, b;
			fmlObj.GetIndents(out l, out t, out r, out b);
			fmlObj.SetIndents(indents, indents, indents, indents);
			// Exports with the normalized extension, and the original indents are restored right
			// after.
			fmlObj.ExportImage(imgExt, dpi, out img);
			fmlObj.SetIndents(l, t, r, b);

			// extract image bytes
			byte[] byteImgArray = (byte[])img;

			//saving image on the server
			using (System.IO.FileStream fs = new System.IO.FileStream(imgPath, System.IO.FileMode.Create))
			{
				// writing file using stream
				fs.Write(byteImgArray, 0, byteImgArray.Length);
				fs.Close();
			}
		}

		/// <summary>
		/// Compares without regard to case against the five accepted extensions.
		/// </summary>
		private static bool IsImageExtension(string ext)
		{
			return string.Equals(ext, "bmp", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(ext, "gif", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(ext, "jpeg", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(ext, "jpg", StringComparison.OrdinalIgnoreCase)
				|| string.Equals(ext, "png", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Changes the size of the given symbol type for the client's selection and returns the
		/// dump; unlike the editing methods, it returns no undo count.
		/// </summary>
		[WebMethod(true, Description = "Set symbol size.")]
		public string SetSymbolSize(int symbolType, double size, ref string sel)
		{
			FmlEngineClass fmlObj = GetFmlObj();
			fmlObj.SetSelection(sel);
			fmlObj.SetSymbolSize(symbolType, size);
			fmlObj.GetSelection(out sel);
			string dump;
			fmlObj.GetXmlDump(out dump);
			return dump;
		}
	}
}
