using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using MException = Lorvovia.Metric.Exception;

using Lorvovia.Utilities;
using System.Reflection;
using Lorvovia.AXD;
using System.Drawing;
using Lorvovia.Metric;
using System.Windows.Threading;

namespace Lorvovia.PlugIns
{
    //---------------------------------------------------------------------------------------
    //
    // This abstract class provides all of the methods and properties that every
    // PlugIn object should and/or must implement.
    //
    //---------------------------------------------------------------------------------------
    public abstract class PlugIn
    {
        //---------------------------------------------------------------------------------------
        //
        // Use this to get the name of this plug-in. This is a required implementation.
        //
        //---------------------------------------------------------------------------------------
        /// <summary>
        /// The name of this plug-in.
        /// </summary>
        public abstract String Name { get; }
        //---------------------------------------------------------------------------------------
        //
        // Use this to get a description of this plug-in. Recommended.
        //
        //---------------------------------------------------------------------------------------
        /// <summary>
        /// A description of this plug-in.
        /// </summary>
        public abstract String Description { get;}
        //---------------------------------------------------------------------------------------
        //
        // Use this to get the version of this plug-in that was built. Recommended.
        //
        //---------------------------------------------------------------------------------------
        /// <summary>
        /// The version of this plug-in
        /// </summary>
        public virtual Version Version
        {
            // The struct local must have all three fields assigned before it is returned; the
            // default version is 1.0.0.
            get
            {
                Version version;
                version.major = 1;
                version.minor = 0;
                version.build = 0;
                return version;
            }
        }

        //---------------------------------------------------------------------------------------
        //
        // Use this to determine if this plug-in modifies the image or generates
        // a completely new image, or other type of output.. Recommended.
        //
        //---------------------------------------------------------------------------------------
        /// <summary>
        /// A boolean value to determine if this plug-in modifies the input image.
        /// </summary>
        public virtual bool CanDoMultipleTypes { get { return false; } }

        //---------------------------------------------------------------------------------------
        //
        // Use this method to show the plugin in a modal dialog. Required method.
        //
        //---------------------------------------------------------------------------------------
        /// <summary>
        /// Shows the plug-in control modally
        /// </summary>
        /// <param name="owner">The Win32 window that owns the dialog</param>
        /// <returns>DialogResult</returns>
        public abstract DialogResult ShowDialog(IWin32Window owner);
        //---------------------------------------------------------------------------------------
        //
        // Use this method to show the plugin as a modeless dialog. Required method.
        //
        //---------------------------------------------------------------------------------------
        /// <summary>
        /// Shows the plug-in control modeless
        /// </summary>
        /// <param name="owner">The Win32 window that will own this modeless dialog.</param>
        public virtual void Show(IWin32Window owner) { }

        /// <summary>
        /// Shows the plug-in in a modal WPF window owned by the given window handle; plug-ins without a
        /// WPF view show their WinForms dialog.
        /// </summary>
        public virtual void ShowDialogWPF(IntPtr handle)
        {
            // NativeWindow.FromHandle returns null when no NativeWindow wraps the handle;
            // ShowDialog then receives a null owner.
            ShowDialog(NativeWindow.FromHandle(handle));
        }
        //---------------------------------------------------------------------------------------
        //
        // Use this event to show when a plug-in has been loaded. This event can be hooked to
        // in the constructor of the class that implements this abstract class, or in the
        // plugin control that shows the UI for the plug-in.
        //
        //---------------------------------------------------------------------------------------

        /// <summary>
        /// Occurs after when the UserControl is loaded
        /// </summary>
        public delegate  void LoadHandler();
        //---------------------------------------------------------------------------------------
        //
        // Use this event to show when a plug-in is going to be unloaded. This event can be hooked to
        // in the constructor of the class that implements this abstract class, or in the
        // plugin control that shows the UI for the plug-in.
        //
        //---------------------------------------------------------------------------------------

        /// <summary>
        /// Occurs when the UserControl is being unloaded.
        /// </summary>
        public delegate  void UnloadHandler();
        //---------------------------------------------------------------------------------------
        //
        // Use this event to determine when the plug-in is re-sized.
        //
        //---------------------------------------------------------------------------------------

        /// <summary>
        /// Occurs when the plug-in is resized. This method can be used with WPF
        /// controls that implement this abstract class.
        /// </summary>
        public delegate  void ReSizeHandler(System.Drawing.Rectangle rect);
        /// <summary>
        /// Each instance gets its own input and output collections; Do is expected to fill Output.
        /// </summary>
        public PlugInDataCollection	Input = new PlugInDataCollection();
        public PlugInDataCollection	Output = new PlugInDataCollection();

        //---------------------------------------------------------------------------------------
        //
        // This method should be called when the plugin needs to go through its processing.
        // This method should also populate the Output collection object with the appropriate
        // values.
        //
        //---------------------------------------------------------------------------------------
        /// <summary>
        /// Call this method to execute the plug-in.
        /// </summary>
        public abstract void Do();
        //---------------------------------------------------------------------------------------
        //
        // Use this method to show an WPF UserControl.
        //
        //---------------------------------------------------------------------------------------
        /// <summary>
        /// View of PlugIn
        /// </summary>
        public abstract PlugInControl View { get; }
        //---------------------------------------------------------------------------------------
        //
        // Call this method to get an XML string that represents the current unique state of
        // the plug-in.
        //
        //---------------------------------------------------------------------------------------
        /// <summary>
        /// Serializes the current state of the class into an XML string.
        /// </summary>
        public virtual String XMLSerialize()
        {
            // On failure the message includes at most two levels of inner exceptions, and the
            // empty string is returned instead of throwing.
            try
            {
                StringWriter stringWriter = new StringWriter();
                System.Xml.Serialization.XmlSerializer serializer = SerializerCache.GetXmlSerializer(GetType(), GetExtraXMLTypes());
                serializer.Serialize(stringWriter, this);
                return stringWriter.ToString();
            }
            catch (System.Exception e)
            {
                string msg = e.Message;
                if (e.InnerException != null)
                {
                    msg += "\n\n" + e.InnerException.Message;
                    if (e.InnerException.InnerException != null)
                    {
                        msg += "\n\n" + e.InnerException.InnerException.Message;
                    }
                }
                ShowErrorMessage(msg, "Unable to save state");
                return "";
            }
        }
        //---------------------------------------------------------------------------------------
        //
        // Call this method to set the unique state of the plug-in.
        //
        //---------------------------------------------------------------------------------------
        /// <summary>
        /// Sets the unique state of the plug-in.
        /// </summary>
        public virtual PlugIn XMLDeserialize(String xml)
        {
            // Returns a new instance built from xml and leaves this object unchanged. A null or
            // malformed xml shows an error and returns null.
            try
            {
                System.Xml.Serialization.XmlSerializer serializer = SerializerCache.GetXmlSerializer(GetType(), GetExtraXMLTypes());
                StringReader stringReader = new StringReader(xml);
                return (PlugIn)serializer.Deserialize(stringReader);
            }
            catch (System.Exception e)
            {
                string msg = e.Message;
                if (e.InnerException != null)
                {
                    msg += "\n\n" + e.InnerException.Message;
                }
                ShowErrorMessage(msg, "Unable to save state");
                return null;
            }
        }

        /// <summary>
        /// Provides a cached lookup list of types for XML serialization.
        /// </summary>
        /// <returns>An array of <see cref="Type"/>s.</returns>
        protected Type[] GetExtraXMLTypes()
        {
            // Collects the public concrete types from the plug-in's own assembly and from this
            // assembly, so XmlSerializer can handle derived types held in base-typed members.
            // Controls, delegates, Matrix, Metric.Exception, WPF elements and
            // NonSerializableObject subclasses are excluded.
            Assembly myAssembly = GetType().Assembly;
            List<Type> types = new List<Type>();
            foreach (Type t in LoadableTypes(myAssembly))
            {
                // This filter must stay identical to the one below; any type it lets through must
                // be serializable by XmlSerializer, or building the serializer fails.
                if (t.IsPublic && !t.IsInterface && !t.IsAbstract && !t.IsSubclassOf(typeof(Control)) && !t.IsSubclassOf(typeof(MulticastDelegate))
                    && t != typeof(Matrix) && t != typeof(Metric.Exception) && !IsWpfElement(t) && !t.IsSubclassOf(typeof(NonSerializableObject))) 
                {
                    types.Add(t);
                }
            }
             
            foreach (Type t in LoadableTypes(typeof(PlugIn).Assembly))
            {
                if (t.IsPublic && !t.IsInterface && !t.IsAbstract && !t.IsSubclassOf(typeof(Control)) && !t.IsSubclassOf(typeof(MulticastDelegate))
                && t != typeof(Matrix) && t != typeof(Metric.Exception) && !IsWpfElement(t) && !t.IsSubclassOf(typeof(NonSerializableObject)))
                {
                    types.Add(t);
                }
            }
           
            return types.ToArray();
        }

        // Without WPF (Mono) the types built on or holding WPF classes do not load: the others are listed.
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            // ReflectionTypeLoadException.Types holds null for each type that failed to load. The
            // nulls are dropped below, and a type whose use still throws TypeLoadException is
            // skipped.
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types; }
            return types.Where(t => { try { return t != null && typeof(object).IsAssignableFrom(t); } catch (TypeLoadException) { return false; } });
        }

        /// <summary>
        /// Without the WPF assemblies, no type can derive from a WPF control, so a load failure is
        /// treated as "not a WPF element".
        /// </summary>
        private static bool IsWpfElement(Type t)
        {
            try { return IsWpfElementCore(t); }
            catch (System.IO.FileNotFoundException) { return false; }
        }

        /// <summary>
        /// NoInlining keeps the typeof references to the WPF types inside this method. The WPF
        /// assembly is then resolved only when this method is compiled, which happens inside the
        /// try in IsWpfElement, so a missing assembly is caught there rather than failing in the
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool IsWpfElementCore(Type t)
        {
            return t.IsSubclassOf(typeof(System.Windows.Controls.ContentControl)) || t.IsSubclassOf(typeof(System.Windows.Controls.Canvas));
        }
         
        //---------------------------------------------------------------------------------------
        //
        // Call this method to clone the current plugin.
        //
        //---------------------------------------------------------------------------------------
        /// <summary>
        /// Duplicates the current state of the plug-in into a new object.
        /// </summary>
        public virtual PlugIn Duplicate()
        {
            // A round trip through XML, so only members that XmlSerializer writes reach the copy.
            // If serialization fails, the empty string then fails to deserialize, the user sees
            // two error messages, and the result is null.
            String strxml = XMLSerialize();            
            return XMLDeserialize(strxml);
        }

        //---------------------------------------------------------------------------------------
        //
        // Use this property to get or set the map mode. This is used by the AFM Engine to let the plug-in
        // know it is in map mode so it can adjust any scales it may display
        //
        //---------------------------------------------------------------------------------------
        /// <summary>
        /// A boolean value to determine if the data being used is map data. This is for displaying purposes only.
        /// </summary>
        public virtual bool MapMode
        {
            // The base ignores the value it is given and always reports false; only overrides keep
            // map mode.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Displays an error message to the user.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="caption">The caption of the error message.</param>
        protected void ShowErrorMessage(string message, string caption)
        {
            Lorvovia.Utilities.MessageBox.Forms.ShowErrorMessage(message, caption);
        }

        
    }

    /// <summary>
    /// Base class for non-serializable objects that need to be included in <see cref="PlugIn"/>s.
    /// </summary>
    /// <remarks>We derive from this class to disambiguate the serializer when searching for sub-types to the <see cref="PlugIn"/>.</remarks>
    public abstract class NonSerializableObject { }
    //---------------------------------------------------------------------------------------
    //
    // This abstract classes will be the base class you implement when you want your plug-in
    // to modify the current active image.
    //
    //---------------------------------------------------------------------------------------
    public abstract class PlugInModify : PlugIn
    {
        //
        //Your class must implenment this method to determine the image will be overwriten
        //

        /// <summary>
        /// A boolean value to determine if this plug-in is going to overwrite the files.
        /// </summary>
        public abstract bool Overwrite { get; set;}

        /// <summary>
        /// A boolean value to determine if an undo operation is well defined.
        /// </summary>
        public abstract bool CanUndo { get; }
        /// <summary>
        /// A boolean value to determine if a redo operation is well defined.
        /// </summary>
        public abstract bool CanRedo { get; }
        /// <summary>
        /// Calling this method will 'undo' the last operation..
        /// </summary>
        public abstract void Undo();
        /// <summary>
        /// Call this method to generate the default output file name. Use index if there are multiple inputs.
        /// </summary>
        protected String DefaultOutputName(int index)
        {
            // For example, Input[0].Name "scan1" and Name "Flatten" give "scan1 (Flatten)". An
            // index at or past Input.Count gives "Flatten output".
            if (Input.Count > index)
            {
                return Input[index].Name + " (" + Name + ")";
            }
            else
            {
                return Name + " output";
            }
        }
    }

    /// <summary>
    /// Represents the version number of a plug-in.
    /// </summary>
    public struct Version
    {
        /// <summary>
        /// Major version.
        /// </summary>
        public long major;

        /// <summary>
        /// Minor version.
        /// </summary>
        public long minor;

        /// <summary>
        /// Build version.
        /// </summary>
        public long build;

        /// <summary>
        /// The fields are public and mutable, so a default Version is 0.0.0.
        /// </summary>
        public Version(long major, long minor, long build)
        {
            this.major = major;
            this.minor = minor;
            this.build = build;
        }
    }
}
