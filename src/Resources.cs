/// <summary>
///   A strongly-typed resource class, for looking up localized strings, etc.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal class Resources {
    
    /// <summary>
    /// Created on first use of ResourceManager and then reused for every later lookup.
    /// </summary>
    private static global::System.Resources.ResourceManager resourceMan;
    
    /// <summary>
    /// While this is null, lookups use the current thread's CurrentUICulture.
    /// </summary>
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    /// <summary>
    /// The constructor has no callers here; the attribute only silences the code-analysis warning
    /// about that.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources() {
    }
    
    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
        get {
            // The lazy creation takes no lock, so two threads may each build a manager; the last
            // assignment is the one kept.
            if ((resourceMan == null)) {
                // Resources are looked up in the assembly that defines the Resources class, under
                // the given base name.
                global::System.Resources.ResourceManager temp = CreateResourceManager("_Dk60vHu1tqfIDnsVDxHmO0UUOFh", GetTypeAssembly(GetTypeOfHandle(typeof(Resources).TypeHandle)));
                resourceMan = temp;
            }
            return resourceMan;
        }
    }
    
    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo ResourceCulture {
        get {
            // Returns null unless a culture was assigned.
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }
    
    internal static System.Drawing.Bitmap CzaseImage {
        get {
            // A missing "czase" entry yields null, which the cast passes through as a null Bitmap;
            // an entry of another type throws InvalidCastException.
            object obj = GetResourceObject(ResourceManager, "czase", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static global::System.Type GetTypeOfHandle(global::System.RuntimeTypeHandle handle) {
        return global::System.Type.GetTypeFromHandle(handle);
    }
    
    internal static global::System.Reflection.Assembly GetTypeAssembly(global::System.Type type) {
        return type.Assembly;
    }
    
    internal static global::System.Resources.ResourceManager CreateResourceManager(string baseName, global::System.Reflection.Assembly assembly) {
        return new global::System.Resources.ResourceManager(baseName, assembly);
    }
    
    internal static object GetResourceObject(global::System.Resources.ResourceManager manager, string name, global::System.Globalization.CultureInfo culture) {
        // When culture is null, the manager falls back to the current UI culture and then to the
        // neutral resources.
        return manager.GetObject(name, culture);
    }
}
