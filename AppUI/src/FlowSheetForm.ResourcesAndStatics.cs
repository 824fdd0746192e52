/*
 * Exposes typed, read-only static accessors over the form's localized resources, plus a few shared
 * static objects and two delegate types. Each accessor passes a fixed "control.Property" key and
 * resourceCulture to the form's ResourceManager, then casts the returned object to the expected
 * type. Nothing is cached, so each property read performs a fresh lookup. The static UFModule,
 * Panel and FeedBleed instances are created once for the type, so every FlowSheetForm instance
 * shares the same objects.
 */
using System.Windows.Forms;
using System.Drawing;

using WinflowsCalcDLL.Data;

namespace AppUI
{
    public partial class FlowSheetForm : Form
	{
        /// <summary>
        /// The key is the control name and property name joined by a dot, and the property name
        /// joins them with an underscore instead. GetObject returns null for a missing key, and
        /// casting null to Bitmap gives null, so callers of the image accessors must allow for a
        /// null image rather than expect an exception.
        /// </summary>
        internal static System.Drawing.Bitmap btnPreProductDosing_Image {
            get {
                // When resourceCulture is null, ResourceManager resolves against the current UI
                // culture, falling back through parent cultures to the neutral resources.
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("btnPreProductDosing.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnProduct1Dose_Image {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("btnProduct1Dose.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnProductDose_Image {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("btnProductDose.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnProductPump_Image {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("btnProductPump.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnPump_Image {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("btnPump.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnRO1_Image {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("btnRO1.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnRO2_Image {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("btnRO2.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnRO3_Image {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("btnRO3.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The ImageListStreamer holds the serialized image list data, which an ImageList can take
        /// through its ImageStream property to rebuild its images.
        /// </summary>
        internal static System.Windows.Forms.ImageListStreamer imgLstRO_ImageStream {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("imgLstRO.ImageStream", resourceCulture);
                return ((System.Windows.Forms.ImageListStreamer)(obj));
            }
        }
        
        /// <summary>
        /// Point is a value type, so this cast unboxes, and a missing resource throws
        /// NullReferenceException instead of returning a default point. A stored object of another
        /// type throws InvalidCastException.
        /// </summary>
        internal static System.Drawing.Point imgLstRO_TrayLocation {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("imgLstRO.TrayLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        /// <summary>
        /// Every Locked accessor unboxes to bool, so a missing key throws rather than reading as
        /// false. Renaming a control without renaming its resource entry breaks the lookup at run
        /// time, not at compile time, because the key is a plain string.
        /// </summary>
        internal static bool label5_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("label5.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool label6_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("label6.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool label7_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("label7.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        /// <summary>
        /// Same key pattern and unboxing rule as the label accessors above; only the control name
        /// in the key differs.
        /// </summary>
        internal static bool lblUF_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("lblUF.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        /// <summary>
        /// TrayLocation resources are read the same way as imgLstRO_TrayLocation and carry the same
        /// unboxing rule.
        /// </summary>
        internal static System.Drawing.Point menuStrip1_TrayLocation {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("menuStrip1.TrayLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap saveToolStripMenuItem_Image {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("saveToolStripMenuItem.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Point toolStrip1_TrayLocation {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("toolStrip1.TrayLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        internal static System.Drawing.Point toolStrip2_TrayLocation {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("toolStrip2.TrayLocation", resourceCulture);
                return ((System.Drawing.Point)(obj));
            }
        }
        
        /// <summary>
        /// The three txtArrRecovery accessors differ only in the numeric suffix of the key, so
        /// adding another one means adding both a property and a matching resource entry.
        /// </summary>
        internal static bool txtArrRecovery1_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("txtArrRecovery1.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool txtArrRecovery2_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("txtArrRecovery2.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool txtArrRecovery3_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("txtArrRecovery3.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool txtConcentrate_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("txtConcentrate.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool lblFP_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("lblFP.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool lblFP1_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("lblFP1.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool lblFP2_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("lblFP2.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        /// <summary>
        /// Reads the txtFeedFlow.Locked flag; like the other bool accessors it has no fallback
        /// value.
        /// </summary>
        internal static bool txtFeedFlow_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("txtFeedFlow.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool txtProduct_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("txtProduct.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static bool txtSysRecovery_Locked {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("txtSysRecovery.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        /// <summary>
        /// Returns null rather than throwing when the resource is absent, as the other Bitmap
        /// accessors do.
        /// </summary>
        internal static System.Drawing.Bitmap unitOpReportsToolStripMenuItem_Image {
            get {
                object obj = global::AppUI.FlowSheetForm.ResourceManager.GetObject("unitOpReportsToolStripMenuItem.Image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

		/// <summary>
		/// Initialized once when the type is first used and shared by all instances, so a change
		/// made through one form is seen by every other form and by any code that reads
		/// FlowSheetForm.UFClass.
		/// </summary>
		public static UFModule UFClass = new UFModule();			// WinflowsCalcDLL.Data
		/// <summary>
		/// Being static, this one Panel can be parented to only one container at a time; adding it
		/// to a second container's Controls moves it from the first.
		/// </summary>
		public static Panel pnlUF = new Panel();					// System.Windows.Forms
        /// <summary>
        /// Shared static instance like UFClass, created once by its parameterless constructor and
        /// never replaced in this code, so all users see the same object.
        /// </summary>
        public static FeedBleed classFB = new FeedBleed();			// WinflowsCalcDLL.Data
        /// <summary>
        /// Parameterless callback type whose bool result lets the handler report an outcome to the
        /// caller. How the caller acts on that result depends on code that invokes it.
        /// </summary>
        public delegate bool DataChanged();
        /// <summary>
        /// Same signature as DataChanged, but a distinct delegate type, so the two are not
        /// assignable to each other even though a method matching one also matches the other.
        /// </summary>
        public delegate bool RecalcNeeded();
    }
}
