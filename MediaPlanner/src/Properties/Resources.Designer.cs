namespace MediaPlanner.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MediaPlanner.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _16x16tariff {
            get {
                object obj = ResourceManager.GetObject("16x16tariff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap _1909_mp_16x16 {
            get {
                object obj = ResourceManager.GetObject("_1909_mp_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap A {
            get {
                object obj = ResourceManager.GetObject("A", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap add {
            get {
                object obj = ResourceManager.GetObject("add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap add_c {
            get {
                object obj = ResourceManager.GetObject("add_c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap add_mp {
            get {
                object obj = ResourceManager.GetObject("add_mp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap add_payment {
            get {
                object obj = ResourceManager.GetObject("add_payment", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap advertisment_ru {
            get {
                object obj = ResourceManager.GetObject("advertisment_ru", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap air {
            get {
                object obj = ResourceManager.GetObject("air", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap air_refrence {
            get {
                object obj = ResourceManager.GetObject("air_refrence", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string AlertAddingBlockIsClosed {
            get {
                return ResourceManager.GetString("AlertAddingBlockIsClosed", resourceCulture);
            }
        }
        
        internal static string AlertAddingOperationDisallowed {
            get {
                return ResourceManager.GetString("AlertAddingOperationDisallowed", resourceCulture);
            }
        }
        
        internal static string AlertAnyBlockOverflow {
            get {
                return ResourceManager.GetString("AlertAnyBlockOverflow", resourceCulture);
            }
        }
        
        internal static string AlertAttributeDuplicate {
            get {
                return ResourceManager.GetString("AlertAttributeDuplicate", resourceCulture);
            }
        }
        
        internal static string AlertBlockOverflow {
            get {
                return ResourceManager.GetString("AlertBlockOverflow", resourceCulture);
            }
        }
        
        internal static string AlertBlocWithoutBroadcastError {
            get {
                return ResourceManager.GetString("AlertBlocWithoutBroadcastError", resourceCulture);
            }
        }
        
        internal static string AlertBroadcastNotEqualError {
            get {
                return ResourceManager.GetString("AlertBroadcastNotEqualError", resourceCulture);
            }
        }
        
        internal static string AlertCantArrangePhonogram {
            get {
                return ResourceManager.GetString("AlertCantArrangePhonogram", resourceCulture);
            }
        }
        
        internal static string AlertCantUpdateSpot {
            get {
                return ResourceManager.GetString("AlertCantUpdateSpot", resourceCulture);
            }
        }
        
        internal static string AlertPhWithoutBroadcastError {
            get {
                return ResourceManager.GetString("AlertPhWithoutBroadcastError", resourceCulture);
            }
        }
        
        internal static string AlertScheduleNotSelected {
            get {
                return ResourceManager.GetString("AlertScheduleNotSelected", resourceCulture);
            }
        }
        
        internal static string AlertSpotCantBeFound2 {
            get {
                return ResourceManager.GetString("AlertSpotCantBeFound2", resourceCulture);
            }
        }
        
        internal static string AlertSpotDuplicateError {
            get {
                return ResourceManager.GetString("AlertSpotDuplicateError", resourceCulture);
            }
        }
        
        internal static string AlertSpotNotFound {
            get {
                return ResourceManager.GetString("AlertSpotNotFound", resourceCulture);
            }
        }
        
        internal static string AlertSpotWasntModified {
            get {
                return ResourceManager.GetString("AlertSpotWasntModified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap B {
            get {
                object obj = ResourceManager.GetObject("B", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bill_add {
            get {
                object obj = ResourceManager.GetObject("bill_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bill_delete {
            get {
                object obj = ResourceManager.GetObject("bill_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bill_edit {
            get {
                object obj = ResourceManager.GetObject("bill_edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bill_filter {
            get {
                object obj = ResourceManager.GetObject("bill_filter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bill_filter1 {
            get {
                object obj = ResourceManager.GetObject("bill_filter1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bill_report {
            get {
                object obj = ResourceManager.GetObject("bill_report", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap blab_ru {
            get {
                object obj = ResourceManager.GetObject("blab_ru", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap broadcast_attach {
            get {
                object obj = ResourceManager.GetObject("broadcast_attach", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap broadcast_filter {
            get {
                object obj = ResourceManager.GetObject("broadcast_filter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap C_0 {
            get {
                object obj = ResourceManager.GetObject("C_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap C_1 {
            get {
                object obj = ResourceManager.GetObject("C_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap C_2 {
            get {
                object obj = ResourceManager.GetObject("C_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap C_3 {
            get {
                object obj = ResourceManager.GetObject("C_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap C_4 {
            get {
                object obj = ResourceManager.GetObject("C_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap change {
            get {
                object obj = ResourceManager.GetObject("change", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap copy {
            get {
                object obj = ResourceManager.GetObject("copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap copy_mp {
            get {
                object obj = ResourceManager.GetObject("copy_mp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_0 {
            get {
                object obj = ResourceManager.GetObject("D_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_1 {
            get {
                object obj = ResourceManager.GetObject("D_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_10 {
            get {
                object obj = ResourceManager.GetObject("D_10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_11 {
            get {
                object obj = ResourceManager.GetObject("D_11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_12 {
            get {
                object obj = ResourceManager.GetObject("D_12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_13 {
            get {
                object obj = ResourceManager.GetObject("D_13", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_14 {
            get {
                object obj = ResourceManager.GetObject("D_14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_15 {
            get {
                object obj = ResourceManager.GetObject("D_15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_2 {
            get {
                object obj = ResourceManager.GetObject("D_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_3 {
            get {
                object obj = ResourceManager.GetObject("D_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_4 {
            get {
                object obj = ResourceManager.GetObject("D_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_5 {
            get {
                object obj = ResourceManager.GetObject("D_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_6 {
            get {
                object obj = ResourceManager.GetObject("D_6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_7 {
            get {
                object obj = ResourceManager.GetObject("D_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_8 {
            get {
                object obj = ResourceManager.GetObject("D_8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap D_9 {
            get {
                object obj = ResourceManager.GetObject("D_9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap delete_mp {
            get {
                object obj = ResourceManager.GetObject("delete_mp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap edit_c {
            get {
                object obj = ResourceManager.GetObject("edit_c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap edit_mp {
            get {
                object obj = ResourceManager.GetObject("edit_mp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap edit_mp1 {
            get {
                object obj = ResourceManager.GetObject("edit_mp1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap edit_payment {
            get {
                object obj = ResourceManager.GetObject("edit_payment", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_1 {
            get {
                object obj = ResourceManager.GetObject("error_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_10 {
            get {
                object obj = ResourceManager.GetObject("error_10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_11 {
            get {
                object obj = ResourceManager.GetObject("error_11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_12 {
            get {
                object obj = ResourceManager.GetObject("error_12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_13 {
            get {
                object obj = ResourceManager.GetObject("error_13", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_15 {
            get {
                object obj = ResourceManager.GetObject("error_15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_2 {
            get {
                object obj = ResourceManager.GetObject("error_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_3 {
            get {
                object obj = ResourceManager.GetObject("error_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_4 {
            get {
                object obj = ResourceManager.GetObject("error_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_5 {
            get {
                object obj = ResourceManager.GetObject("error_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_6 {
            get {
                object obj = ResourceManager.GetObject("error_6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_7 {
            get {
                object obj = ResourceManager.GetObject("error_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_8 {
            get {
                object obj = ResourceManager.GetObject("error_8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap error_9 {
            get {
                object obj = ResourceManager.GetObject("error_9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap fast_edit {
            get {
                object obj = ResourceManager.GetObject("fast_edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap fill_columns {
            get {
                object obj = ResourceManager.GetObject("fill_columns", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap fill_strings {
            get {
                object obj = ResourceManager.GetObject("fill_strings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap filter {
            get {
                object obj = ResourceManager.GetObject("filter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap filter_disabled {
            get {
                object obj = ResourceManager.GetObject("filter_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap filter_enabled {
            get {
                object obj = ResourceManager.GetObject("filter_enabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap filter1 {
            get {
                object obj = ResourceManager.GetObject("filter1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap filter2 {
            get {
                object obj = ResourceManager.GetObject("filter2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap group_management {
            get {
                object obj = ResourceManager.GetObject("group_management", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap hide_panel {
            get {
                object obj = ResourceManager.GetObject("hide_panel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mediaplan_spots {
            get {
                object obj = ResourceManager.GetObject("mediaplan_spots", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MediaPlanForm_ApplyNewStatus_Mediaplan__0__can_t_be_changed_to_reserved_state__because_any_block_have_overflow_conflict_ {
            get {
                return ResourceManager.GetString("MediaPlanForm_ApplyNewStatus_Mediaplan__0__can_t_be_changed_to_reserved_state__because_any_block_have_overflow_conflict_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap MediaplannerIcon {
            get {
                object obj = ResourceManager.GetObject("MediaplannerIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap move_mp {
            get {
                object obj = ResourceManager.GetObject("move_mp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mp {
            get {
                object obj = ResourceManager.GetObject("mp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mp_def_tariff {
            get {
                object obj = ResourceManager.GetObject("mp_def_tariff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap mp_partial {
            get {
                object obj = ResourceManager.GetObject("mp_partial", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap music_ru {
            get {
                object obj = ResourceManager.GetObject("music_ru", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap newitem {
            get {
                object obj = ResourceManager.GetObject("newitem", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap news_ru {
            get {
                object obj = ResourceManager.GetObject("news_ru", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap other_ru {
            get {
                object obj = ResourceManager.GetObject("other_ru", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap paste {
            get {
                object obj = ResourceManager.GetObject("paste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PlanningCategory_Str {
            get {
                return ResourceManager.GetString("PlanningCategory_Str", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap play {
            get {
                object obj = ResourceManager.GetObject("play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string PluginDescription_Str {
            get {
                return ResourceManager.GetString("PluginDescription_Str", resourceCulture);
            }
        }
        
        internal static string PluginName_Str {
            get {
                return ResourceManager.GetString("PluginName_Str", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap progress {
            get {
                object obj = ResourceManager.GetObject("progress", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap remove {
            get {
                object obj = ResourceManager.GetObject("remove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap remove_c {
            get {
                object obj = ResourceManager.GetObject("remove_c", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap remove_payment {
            get {
                object obj = ResourceManager.GetObject("remove_payment", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap replace {
            get {
                object obj = ResourceManager.GetObject("replace", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap report_mp {
            get {
                object obj = ResourceManager.GetObject("report_mp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ScheduleTariffScalesMapForm_LeftColunm {
            get {
                return ResourceManager.GetString("ScheduleTariffScalesMapForm_LeftColunm", resourceCulture);
            }
        }
        
        internal static string ScheduleTariffScalesMapForm_RightColunm {
            get {
                return ResourceManager.GetString("ScheduleTariffScalesMapForm_RightColunm", resourceCulture);
            }
        }
        
        internal static string ScheduleTariffScalesMapForm_SelectFromTitle {
            get {
                return ResourceManager.GetString("ScheduleTariffScalesMapForm_SelectFromTitle", resourceCulture);
            }
        }
        
        internal static string ScheduleTariffScalesMapForm_Title {
            get {
                return ResourceManager.GetString("ScheduleTariffScalesMapForm_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap show_filled_seconds {
            get {
                object obj = ResourceManager.GetObject("show_filled_seconds", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap show_numbers {
            get {
                object obj = ResourceManager.GetObject("show_numbers", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap show_panel {
            get {
                object obj = ResourceManager.GetObject("show_panel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap show_seconds {
            get {
                object obj = ResourceManager.GetObject("show_seconds", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap spot_play {
            get {
                object obj = ResourceManager.GetObject("spot_play", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap spot_status {
            get {
                object obj = ResourceManager.GetObject("spot_status", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Ищет локализованный ресурс типа System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap spots_filter {
            get {
                object obj = ResourceManager.GetObject("spots_filter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Str_AcceptChanges {
            get {
                return ResourceManager.GetString("Str_AcceptChanges", resourceCulture);
            }
        }
        
        internal static string Str_AccountDontRemoveUsedPayments {
            get {
                return ResourceManager.GetString("Str_AccountDontRemoveUsedPayments", resourceCulture);
            }
        }
        
        internal static string Str_AccountRemoveConfirmation {
            get {
                return ResourceManager.GetString("Str_AccountRemoveConfirmation", resourceCulture);
            }
        }
        
        internal static string Str_Addition {
            get {
                return ResourceManager.GetString("Str_Addition", resourceCulture);
            }
        }
        
        internal static string Str_AddSpotBonusPermission {
            get {
                return ResourceManager.GetString("Str_AddSpotBonusPermission", resourceCulture);
            }
        }
        
        internal static string Str_AdversitimentBlockColumnTitle {
            get {
                return ResourceManager.GetString("Str_AdversitimentBlockColumnTitle", resourceCulture);
            }
        }
        
        internal static string Str_AdversitimentBusyColumnTitle {
            get {
                return ResourceManager.GetString("Str_AdversitimentBusyColumnTitle", resourceCulture);
            }
        }
        
        internal static string Str_AdversitimentDurationColumnTitle {
            get {
                return ResourceManager.GetString("Str_AdversitimentDurationColumnTitle", resourceCulture);
            }
        }
        
        internal static string Str_AdversitimentRemainColumnTitle {
            get {
                return ResourceManager.GetString("Str_AdversitimentRemainColumnTitle", resourceCulture);
            }
        }
        
        internal static string Str_AdversitimentSpotsColumnTitle {
            get {
                return ResourceManager.GetString("Str_AdversitimentSpotsColumnTitle", resourceCulture);
            }
        }
        
        internal static string Str_AdversitimentTimeColumnTitle {
            get {
                return ResourceManager.GetString("Str_AdversitimentTimeColumnTitle", resourceCulture);
            }
        }
        
        internal static string Str_AdversitimentTypeColumnTitle {
            get {
                return ResourceManager.GetString("Str_AdversitimentTypeColumnTitle", resourceCulture);
            }
        }
        
        internal static string Str_AdvertisingMpUnlockErr {
            get {
                return ResourceManager.GetString("Str_AdvertisingMpUnlockErr", resourceCulture);
            }
        }
        
        internal static string Str_AdvertsimentTypeExists {
            get {
                return ResourceManager.GetString("Str_AdvertsimentTypeExists", resourceCulture);
            }
        }
        
        internal static string Str_Agency {
            get {
                return ResourceManager.GetString("Str_Agency", resourceCulture);
            }
        }
        
        internal static string Str_Alert {
            get {
                return ResourceManager.GetString("Str_Alert", resourceCulture);
            }
        }
        
        internal static string Str_AllItems {
            get {
                return ResourceManager.GetString("Str_AllItems", resourceCulture);
            }
        }
        
        internal static string Str_Amount {
            get {
                return ResourceManager.GetString("Str_Amount", resourceCulture);
            }
        }
        
        internal static string Str_AmountDiscount {
            get {
                return ResourceManager.GetString("Str_AmountDiscount", resourceCulture);
            }
        }
        
        internal static string Str_AnErrorOccurredWhileParsingTheDecimalValue {
            get {
                return ResourceManager.GetString("Str_AnErrorOccurredWhileParsingTheDecimalValue", resourceCulture);
            }
        }
        
        internal static string Str_AnyDay {
            get {
                return ResourceManager.GetString("Str_AnyDay", resourceCulture);
            }
        }
        
        internal static string Str_April {
            get {
                return ResourceManager.GetString("Str_April", resourceCulture);
            }
        }
        
        internal static string Str_AreYouSureDoReplacement {
            get {
                return ResourceManager.GetString("Str_AreYouSureDoReplacement", resourceCulture);
            }
        }
        
        internal static string Str_AttributeConflict {
            get {
                return ResourceManager.GetString("Str_AttributeConflict", resourceCulture);
            }
        }
        
        internal static string Str_AttributeConflictFull {
            get {
                return ResourceManager.GetString("Str_AttributeConflictFull", resourceCulture);
            }
        }
        
        internal static string Str_August {
            get {
                return ResourceManager.GetString("Str_August", resourceCulture);
            }
        }
        
        internal static string Str_AvailableSchedules {
            get {
                return ResourceManager.GetString("Str_AvailableSchedules", resourceCulture);
            }
        }
        
        internal static string Str_BadFrequency {
            get {
                return ResourceManager.GetString("Str_BadFrequency", resourceCulture);
            }
        }
        
        internal static string Str_BadMediaplanPeriod {
            get {
                return ResourceManager.GetString("Str_BadMediaplanPeriod", resourceCulture);
            }
        }
        
        internal static string Str_BalanceOfTime {
            get {
                return ResourceManager.GetString("Str_BalanceOfTime", resourceCulture);
            }
        }
        
        internal static string Str_Barter {
            get {
                return ResourceManager.GetString("Str_Barter", resourceCulture);
            }
        }
        
        internal static string Str_BeginPeriodMoreThanLast {
            get {
                return ResourceManager.GetString("Str_BeginPeriodMoreThanLast", resourceCulture);
            }
        }
        
        internal static string Str_BillServiceNameRequired {
            get {
                return ResourceManager.GetString("Str_BillServiceNameRequired", resourceCulture);
            }
        }
        
        internal static string Str_BlockLengthOverflow {
            get {
                return ResourceManager.GetString("Str_BlockLengthOverflow", resourceCulture);
            }
        }
        
        internal static string Str_BlockLoading {
            get {
                return ResourceManager.GetString("Str_BlockLoading", resourceCulture);
            }
        }
        
        internal static string Str_BlockNotFound {
            get {
                return ResourceManager.GetString("Str_BlockNotFound", resourceCulture);
            }
        }
        
        internal static string Str_BlockOccupiedMs {
            get {
                return ResourceManager.GetString("Str_BlockOccupiedMs", resourceCulture);
            }
        }
        
        internal static string Str_BlockTrailerCountOverflow {
            get {
                return ResourceManager.GetString("Str_BlockTrailerCountOverflow", resourceCulture);
            }
        }
        
        internal static string Str_BlockWithStartTimeToDateNotFound {
            get {
                return ResourceManager.GetString("Str_BlockWithStartTimeToDateNotFound", resourceCulture);
            }
        }
        
        internal static string Str_BlocWithoutBroadcastConflict {
            get {
                return ResourceManager.GetString("Str_BlocWithoutBroadcastConflict", resourceCulture);
            }
        }
        
        internal static string Str_BonusDiscount {
            get {
                return ResourceManager.GetString("Str_BonusDiscount", resourceCulture);
            }
        }
        
        internal static string Str_BonusReleaseStyle {
            get {
                return ResourceManager.GetString("Str_BonusReleaseStyle", resourceCulture);
            }
        }
        
        internal static string Str_BothVersion {
            get {
                return ResourceManager.GetString("Str_BothVersion", resourceCulture);
            }
        }
        
        internal static string Str_Broadcast {
            get {
                return ResourceManager.GetString("Str_Broadcast", resourceCulture);
            }
        }
        
        internal static string Str_BroadcastsConflict {
            get {
                return ResourceManager.GetString("Str_BroadcastsConflict", resourceCulture);
            }
        }
        
        internal static string Str_CanNotAddSpotToClosedDay {
            get {
                return ResourceManager.GetString("Str_CanNotAddSpotToClosedDay", resourceCulture);
            }
        }
        
        internal static string Str_CannotDeleteCovenanteeWithApiUsers {
            get {
                return ResourceManager.GetString("Str_CannotDeleteCovenanteeWithApiUsers", resourceCulture);
            }
        }
        
        internal static string Str_CannotDeleteCovenanteeWithMediaPlans {
            get {
                return ResourceManager.GetString("Str_CannotDeleteCovenanteeWithMediaPlans", resourceCulture);
            }
        }
        
        internal static string Str_CanNotRemoveSpotFromClosedDay {
            get {
                return ResourceManager.GetString("Str_CanNotRemoveSpotFromClosedDay", resourceCulture);
            }
        }
        
        internal static string Str_CannotSchedulesExtract {
            get {
                return ResourceManager.GetString("Str_CannotSchedulesExtract", resourceCulture);
            }
        }
        
        internal static string Str_CantDeletePaymentType {
            get {
                return ResourceManager.GetString("Str_CantDeletePaymentType", resourceCulture);
            }
        }
        
        internal static string Str_CantDeleteReport {
            get {
                return ResourceManager.GetString("Str_CantDeleteReport", resourceCulture);
            }
        }
        
        internal static string Str_CantOpenSelectedMediaplan {
            get {
                return ResourceManager.GetString("Str_CantOpenSelectedMediaplan", resourceCulture);
            }
        }
        
        internal static string Str_CantRenameReport {
            get {
                return ResourceManager.GetString("Str_CantRenameReport", resourceCulture);
            }
        }
        
        internal static string Str_ChangeColor {
            get {
                return ResourceManager.GetString("Str_ChangeColor", resourceCulture);
            }
        }
        
        internal static string Str_ChangeMediaplanSchedules {
            get {
                return ResourceManager.GetString("Str_ChangeMediaplanSchedules", resourceCulture);
            }
        }
        
        internal static string Str_CheckCommercialScheduleLicence {
            get {
                return ResourceManager.GetString("Str_CheckCommercialScheduleLicence", resourceCulture);
            }
        }
        
        internal static string Str_CheckingSchedulesInMediaPlans {
            get {
                return ResourceManager.GetString("Str_CheckingSchedulesInMediaPlans", resourceCulture);
            }
        }
        
        internal static string Str_CheckMdbMpUpdate {
            get {
                return ResourceManager.GetString("Str_CheckMdbMpUpdate", resourceCulture);
            }
        }
        
        internal static string Str_CheckMpNameTemplateDialog {
            get {
                return ResourceManager.GetString("Str_CheckMpNameTemplateDialog", resourceCulture);
            }
        }
        
        internal static string Str_CheckRequisiteTitles {
            get {
                return ResourceManager.GetString("Str_CheckRequisiteTitles", resourceCulture);
            }
        }
        
        internal static string Str_ChooseLine {
            get {
                return ResourceManager.GetString("Str_ChooseLine", resourceCulture);
            }
        }
        
        internal static string Str_Clear {
            get {
                return ResourceManager.GetString("Str_Clear", resourceCulture);
            }
        }
        
        internal static string Str_ClockBound {
            get {
                return ResourceManager.GetString("Str_ClockBound", resourceCulture);
            }
        }
        
        internal static string Str_CloseDay {
            get {
                return ResourceManager.GetString("Str_CloseDay", resourceCulture);
            }
        }
        
        internal static string Str_CommonConflictsCount {
            get {
                return ResourceManager.GetString("Str_CommonConflictsCount", resourceCulture);
            }
        }
        
        internal static string Str_CommonOptions {
            get {
                return ResourceManager.GetString("Str_CommonOptions", resourceCulture);
            }
        }
        
        internal static string Str_Computer {
            get {
                return ResourceManager.GetString("Str_Computer", resourceCulture);
            }
        }
        
        internal static string Str_ConditionsUnit {
            get {
                return ResourceManager.GetString("Str_ConditionsUnit", resourceCulture);
            }
        }
        
        internal static string Str_Confirmation {
            get {
                return ResourceManager.GetString("Str_Confirmation", resourceCulture);
            }
        }
        
        internal static string Str_ConfirmCopyMediaPlan {
            get {
                return ResourceManager.GetString("Str_ConfirmCopyMediaPlan", resourceCulture);
            }
        }
        
        internal static string Str_ConfirmToDeleteSpot_Text {
            get {
                return ResourceManager.GetString("Str_ConfirmToDeleteSpot_Text", resourceCulture);
            }
        }
        
        internal static string Str_ConfirmToDeleteSpot_Title {
            get {
                return ResourceManager.GetString("Str_ConfirmToDeleteSpot_Title", resourceCulture);
            }
        }
        
        internal static string Str_ConflictsFound {
            get {
                return ResourceManager.GetString("Str_ConflictsFound", resourceCulture);
            }
        }
        
        internal static string Str_ConflictsList {
            get {
                return ResourceManager.GetString("Str_ConflictsList", resourceCulture);
            }
        }
        
        internal static string Str_Context_CopySpots {
            get {
                return ResourceManager.GetString("Str_Context_CopySpots", resourceCulture);
            }
        }
        
        internal static string Str_Context_PasteSpots {
            get {
                return ResourceManager.GetString("Str_Context_PasteSpots", resourceCulture);
            }
        }
        
        internal static string Str_Context_PasteSpotsWithAppend {
            get {
                return ResourceManager.GetString("Str_Context_PasteSpotsWithAppend", resourceCulture);
            }
        }
        
        internal static string Str_Context_PasteSpotsWithRewrite {
            get {
                return ResourceManager.GetString("Str_Context_PasteSpotsWithRewrite", resourceCulture);
            }
        }
        
        internal static string Str_Context_ReleasePhonograms {
            get {
                return ResourceManager.GetString("Str_Context_ReleasePhonograms", resourceCulture);
            }
        }
        
        internal static string Str_Continue {
            get {
                return ResourceManager.GetString("Str_Continue", resourceCulture);
            }
        }
        
        internal static string Str_Contractor {
            get {
                return ResourceManager.GetString("Str_Contractor", resourceCulture);
            }
        }
        
        internal static string Str_ContractorIsNull {
            get {
                return ResourceManager.GetString("Str_ContractorIsNull", resourceCulture);
            }
        }
        
        internal static string Str_ContractorWasNotSelected {
            get {
                return ResourceManager.GetString("Str_ContractorWasNotSelected", resourceCulture);
            }
        }
        
        internal static string Str_CoordXSeconds {
            get {
                return ResourceManager.GetString("Str_CoordXSeconds", resourceCulture);
            }
        }
        
        internal static string Str_CoordYValueOfRatio {
            get {
                return ResourceManager.GetString("Str_CoordYValueOfRatio", resourceCulture);
            }
        }
        
        internal static string Str_CopyTariffScaleWarning {
            get {
                return ResourceManager.GetString("Str_CopyTariffScaleWarning", resourceCulture);
            }
        }
        
        internal static string Str_CostWithDiscountMustBeAPositiveValue {
            get {
                return ResourceManager.GetString("Str_CostWithDiscountMustBeAPositiveValue", resourceCulture);
            }
        }
        
        internal static string Str_CostWithDiscountMustBeLessThanTheCostWithoutDiscount {
            get {
                return ResourceManager.GetString("Str_CostWithDiscountMustBeLessThanTheCostWithoutDiscount", resourceCulture);
            }
        }
        
        internal static string Str_CovenanteeDiscount {
            get {
                return ResourceManager.GetString("Str_CovenanteeDiscount", resourceCulture);
            }
        }
        
        internal static string Str_CovenanteeDontRemove {
            get {
                return ResourceManager.GetString("Str_CovenanteeDontRemove", resourceCulture);
            }
        }
        
        internal static string Str_CovenanteeNotCreated {
            get {
                return ResourceManager.GetString("Str_CovenanteeNotCreated", resourceCulture);
            }
        }
        
        internal static string Str_CovenanteeProperties {
            get {
                return ResourceManager.GetString("Str_CovenanteeProperties", resourceCulture);
            }
        }
        
        internal static string Str_CovenanteeRemoveConfirmation {
            get {
                return ResourceManager.GetString("Str_CovenanteeRemoveConfirmation", resourceCulture);
            }
        }
        
        internal static string Str_CreateReportQuestion {
            get {
                return ResourceManager.GetString("Str_CreateReportQuestion", resourceCulture);
            }
        }
        
        internal static string Str_DataProcessing {
            get {
                return ResourceManager.GetString("Str_DataProcessing", resourceCulture);
            }
        }
        
        internal static string Str_DateErrorInCell {
            get {
                return ResourceManager.GetString("Str_DateErrorInCell", resourceCulture);
            }
        }
        
        internal static string Str_DateNotFound {
            get {
                return ResourceManager.GetString("Str_DateNotFound", resourceCulture);
            }
        }
        
        internal static string Str_DatesOverlap {
            get {
                return ResourceManager.GetString("Str_DatesOverlap", resourceCulture);
            }
        }
        
        internal static string Str_DatesPeriodForSheduleIsIncorrect {
            get {
                return ResourceManager.GetString("Str_DatesPeriodForSheduleIsIncorrect", resourceCulture);
            }
        }
        
        internal static string Str_DatesPeriodIsIncorrect {
            get {
                return ResourceManager.GetString("Str_DatesPeriodIsIncorrect", resourceCulture);
            }
        }
        
        internal static string Str_DaypartEditFormEditTitle {
            get {
                return ResourceManager.GetString("Str_DaypartEditFormEditTitle", resourceCulture);
            }
        }
        
        internal static string Str_DaypartEditFormNewTitle {
            get {
                return ResourceManager.GetString("Str_DaypartEditFormNewTitle", resourceCulture);
            }
        }
        
        internal static string Str_DaypartError_EmptyName {
            get {
                return ResourceManager.GetString("Str_DaypartError_EmptyName", resourceCulture);
            }
        }
        
        internal static string Str_DaypartError_NumberFormatError {
            get {
                return ResourceManager.GetString("Str_DaypartError_NumberFormatError", resourceCulture);
            }
        }
        
        internal static string Str_December {
            get {
                return ResourceManager.GetString("Str_December", resourceCulture);
            }
        }
        
        internal static string Str_DefaultTariffScale {
            get {
                return ResourceManager.GetString("Str_DefaultTariffScale", resourceCulture);
            }
        }
        
        internal static string Str_DialogTitleCopyTariffScale {
            get {
                return ResourceManager.GetString("Str_DialogTitleCopyTariffScale", resourceCulture);
            }
        }
        
        internal static string Str_DiffNumOfSpots {
            get {
                return ResourceManager.GetString("Str_DiffNumOfSpots", resourceCulture);
            }
        }
        
        internal static string Str_DirectInclusionElementType {
            get {
                return ResourceManager.GetString("Str_DirectInclusionElementType", resourceCulture);
            }
        }
        
        internal static string Str_DirectSale {
            get {
                return ResourceManager.GetString("Str_DirectSale", resourceCulture);
            }
        }
        
        internal static string Str_Discount {
            get {
                return ResourceManager.GetString("Str_Discount", resourceCulture);
            }
        }
        
        internal static string Str_DiscountApplyMethod_Auto {
            get {
                return ResourceManager.GetString("Str_DiscountApplyMethod_Auto", resourceCulture);
            }
        }
        
        internal static string Str_DiscountApplyMethod_Manual {
            get {
                return ResourceManager.GetString("Str_DiscountApplyMethod_Manual", resourceCulture);
            }
        }
        
        internal static string Str_DiscountApplyMethod_NotApply {
            get {
                return ResourceManager.GetString("Str_DiscountApplyMethod_NotApply", resourceCulture);
            }
        }
        
        internal static string Str_DiscountInUseInSchedule {
            get {
                return ResourceManager.GetString("Str_DiscountInUseInSchedule", resourceCulture);
            }
        }
        
        internal static string Str_DiscountLimitPermissionMsg {
            get {
                return ResourceManager.GetString("Str_DiscountLimitPermissionMsg", resourceCulture);
            }
        }
        
        internal static string Str_DiscountMultOperation {
            get {
                return ResourceManager.GetString("Str_DiscountMultOperation", resourceCulture);
            }
        }
        
        internal static string Str_DiscountNameEmpty {
            get {
                return ResourceManager.GetString("Str_DiscountNameEmpty", resourceCulture);
            }
        }
        
        internal static string Str_DiscountSecondCost {
            get {
                return ResourceManager.GetString("Str_DiscountSecondCost", resourceCulture);
            }
        }
        
        internal static string Str_DiscountTotal {
            get {
                return ResourceManager.GetString("Str_DiscountTotal", resourceCulture);
            }
        }
        
        internal static string Str_DiscountValue {
            get {
                return ResourceManager.GetString("Str_DiscountValue", resourceCulture);
            }
        }
        
        internal static string Str_DiscountValueInvalidRange {
            get {
                return ResourceManager.GetString("Str_DiscountValueInvalidRange", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem__ClosedDayCellColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem__ClosedDayCellColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem__PartialCellColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem__PartialCellColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_ApprovedMpForeColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_ApprovedMpForeColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_BlockedMpForeColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_BlockedMpForeColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_ClosedDayCellColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_ClosedDayCellColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_CommaColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_CommaColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_ConflictColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_ConflictColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_DisabledCellColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_DisabledCellColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_EmptyCellColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_EmptyCellColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_FullCellColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_FullCellColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_HGFullCellColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_HGFullCellColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_HGOverflowCellColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_HGOverflowCellColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_HGPartialCellColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_HGPartialCellColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_ManagerVersionColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_ManagerVersionColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_OnAirMpForeColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_OnAirMpForeColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_OnMpReadOnlyBackColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_OnMpReadOnlyBackColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_PartialCellColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_PartialCellColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_ReservedMpForeColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_ReservedMpForeColor", resourceCulture);
            }
        }
        
        internal static string Str_DisplayItem_TrafficManagerVersionColor {
            get {
                return ResourceManager.GetString("Str_DisplayItem_TrafficManagerVersionColor", resourceCulture);
            }
        }
        
        internal static string Str_DoubleClick {
            get {
                return ResourceManager.GetString("Str_DoubleClick", resourceCulture);
            }
        }
        
        internal static string Str_Duration {
            get {
                return ResourceManager.GetString("Str_Duration", resourceCulture);
            }
        }
        
        internal static string Str_DurationIsNil {
            get {
                return ResourceManager.GetString("Str_DurationIsNil", resourceCulture);
            }
        }
        
        internal static string Str_Edit {
            get {
                return ResourceManager.GetString("Str_Edit", resourceCulture);
            }
        }
        
        internal static string Str_EditError {
            get {
                return ResourceManager.GetString("Str_EditError", resourceCulture);
            }
        }
        
        internal static string Str_EditMediaplanName {
            get {
                return ResourceManager.GetString("Str_EditMediaplanName", resourceCulture);
            }
        }
        
        internal static string Str_ElemDBNotFound {
            get {
                return ResourceManager.GetString("Str_ElemDBNotFound", resourceCulture);
            }
        }
        
        internal static string Str_ElementWithIdentifierNotFound {
            get {
                return ResourceManager.GetString("Str_ElementWithIdentifierNotFound", resourceCulture);
            }
        }
        
        internal static string Str_ElemNotRemoved {
            get {
                return ResourceManager.GetString("Str_ElemNotRemoved", resourceCulture);
            }
        }
        
        internal static string Str_ElemWithNameExists {
            get {
                return ResourceManager.GetString("Str_ElemWithNameExists", resourceCulture);
            }
        }
        
        internal static string Str_EmptyAccountError {
            get {
                return ResourceManager.GetString("Str_EmptyAccountError", resourceCulture);
            }
        }
        
        internal static string Str_EmptyCovenanteeNameError {
            get {
                return ResourceManager.GetString("Str_EmptyCovenanteeNameError", resourceCulture);
            }
        }
        
        internal static string Str_EmptyDbConnection {
            get {
                return ResourceManager.GetString("Str_EmptyDbConnection", resourceCulture);
            }
        }
        
        internal static string Str_EmptyDiscountNameError {
            get {
                return ResourceManager.GetString("Str_EmptyDiscountNameError", resourceCulture);
            }
        }
        
        internal static string Str_EmptyInputValue {
            get {
                return ResourceManager.GetString("Str_EmptyInputValue", resourceCulture);
            }
        }
        
        internal static string Str_EmptyOrganizationNameError {
            get {
                return ResourceManager.GetString("Str_EmptyOrganizationNameError", resourceCulture);
            }
        }
        
        internal static string Str_EmptyResponsableManagersList {
            get {
                return ResourceManager.GetString("Str_EmptyResponsableManagersList", resourceCulture);
            }
        }
        
        internal static string Str_EnterValue {
            get {
                return ResourceManager.GetString("Str_EnterValue", resourceCulture);
            }
        }
        
        internal static string Str_EqualsMediaPlanName {
            get {
                return ResourceManager.GetString("Str_EqualsMediaPlanName", resourceCulture);
            }
        }
        
        internal static string Str_Error {
            get {
                return ResourceManager.GetString("Str_Error", resourceCulture);
            }
        }
        
        internal static string Str_Exception_Catched {
            get {
                return ResourceManager.GetString("Str_Exception_Catched", resourceCulture);
            }
        }
        
        internal static string Str_Exception_Unhandled {
            get {
                return ResourceManager.GetString("Str_Exception_Unhandled", resourceCulture);
            }
        }
        
        internal static string Str_Exception_UserLocked {
            get {
                return ResourceManager.GetString("Str_Exception_UserLocked", resourceCulture);
            }
        }
        
        internal static string Str_ExceptionHappen {
            get {
                return ResourceManager.GetString("Str_ExceptionHappen", resourceCulture);
            }
        }
        
        internal static string Str_ExistsCovenanteeNameError {
            get {
                return ResourceManager.GetString("Str_ExistsCovenanteeNameError", resourceCulture);
            }
        }
        
        internal static string Str_ExtendMediaplanPeriodQuestion {
            get {
                return ResourceManager.GetString("Str_ExtendMediaplanPeriodQuestion", resourceCulture);
            }
        }
        
        internal static string Str_Extract {
            get {
                return ResourceManager.GetString("Str_Extract", resourceCulture);
            }
        }
        
        internal static string Str_ExtractSchedule {
            get {
                return ResourceManager.GetString("Str_ExtractSchedule", resourceCulture);
            }
        }
        
        internal static string Str_February {
            get {
                return ResourceManager.GetString("Str_February", resourceCulture);
            }
        }
        
        internal static string Str_FederalSchedule {
            get {
                return ResourceManager.GetString("Str_FederalSchedule", resourceCulture);
            }
        }
        
        internal static string Str_FederalSpot {
            get {
                return ResourceManager.GetString("Str_FederalSpot", resourceCulture);
            }
        }
        
        internal static string Str_FileControl {
            get {
                return ResourceManager.GetString("Str_FileControl", resourceCulture);
            }
        }
        
        internal static string Str_FileControl_NotFound {
            get {
                return ResourceManager.GetString("Str_FileControl_NotFound", resourceCulture);
            }
        }
        
        internal static string Str_FileNotFound {
            get {
                return ResourceManager.GetString("Str_FileNotFound", resourceCulture);
            }
        }
        
        internal static string Str_FirstCommitedOperations {
            get {
                return ResourceManager.GetString("Str_FirstCommitedOperations", resourceCulture);
            }
        }
        
        internal static string Str_FirstInBlock {
            get {
                return ResourceManager.GetString("Str_FirstInBlock", resourceCulture);
            }
        }
        
        internal static string Str_FirstInBlockEx {
            get {
                return ResourceManager.GetString("Str_FirstInBlockEx", resourceCulture);
            }
        }
        
        internal static string Str_FirstPositionMarkup {
            get {
                return ResourceManager.GetString("Str_FirstPositionMarkup", resourceCulture);
            }
        }
        
        internal static string Str_FormatNoCorrect {
            get {
                return ResourceManager.GetString("Str_FormatNoCorrect", resourceCulture);
            }
        }
        
        internal static string Str_FourthCommitedOperations {
            get {
                return ResourceManager.GetString("Str_FourthCommitedOperations", resourceCulture);
            }
        }
        
        internal static string Str_FreePositionDiscount {
            get {
                return ResourceManager.GetString("Str_FreePositionDiscount", resourceCulture);
            }
        }
        
        internal static string Str_Friday {
            get {
                return ResourceManager.GetString("Str_Friday", resourceCulture);
            }
        }
        
        internal static string Str_GeneratingMpReport {
            get {
                return ResourceManager.GetString("Str_GeneratingMpReport", resourceCulture);
            }
        }
        
        internal static string Str_GeneratingReportDDD {
            get {
                return ResourceManager.GetString("Str_GeneratingReportDDD", resourceCulture);
            }
        }
        
        internal static string Str_GridBlock {
            get {
                return ResourceManager.GetString("Str_GridBlock", resourceCulture);
            }
        }
        
        internal static string Str_GridBlockType_Advertisement {
            get {
                return ResourceManager.GetString("Str_GridBlockType_Advertisement", resourceCulture);
            }
        }
        
        internal static string Str_GridBlockType_Music {
            get {
                return ResourceManager.GetString("Str_GridBlockType_Music", resourceCulture);
            }
        }
        
        internal static string Str_GridBlockType_News {
            get {
                return ResourceManager.GetString("Str_GridBlockType_News", resourceCulture);
            }
        }
        
        internal static string Str_GridBlockType_Show {
            get {
                return ResourceManager.GetString("Str_GridBlockType_Show", resourceCulture);
            }
        }
        
        internal static string Str_GridBlockType_Undefined {
            get {
                return ResourceManager.GetString("Str_GridBlockType_Undefined", resourceCulture);
            }
        }
        
        internal static string Str_Imported {
            get {
                return ResourceManager.GetString("Str_Imported", resourceCulture);
            }
        }
        
        internal static string Str_ImportExcel {
            get {
                return ResourceManager.GetString("Str_ImportExcel", resourceCulture);
            }
        }
        
        internal static string Str_IncorrectSpotsState {
            get {
                return ResourceManager.GetString("Str_IncorrectSpotsState", resourceCulture);
            }
        }
        
        internal static string Str_IncorrentSpotNumberFormat {
            get {
                return ResourceManager.GetString("Str_IncorrentSpotNumberFormat", resourceCulture);
            }
        }
        
        internal static string Str_InFirstRequestMustSaved {
            get {
                return ResourceManager.GetString("Str_InFirstRequestMustSaved", resourceCulture);
            }
        }
        
        internal static string Str_Information {
            get {
                return ResourceManager.GetString("Str_Information", resourceCulture);
            }
        }
        
        internal static string Str_InputReportName {
            get {
                return ResourceManager.GetString("Str_InputReportName", resourceCulture);
            }
        }
        
        internal static string Str_InvalidInputValue {
            get {
                return ResourceManager.GetString("Str_InvalidInputValue", resourceCulture);
            }
        }
        
        internal static string Str_InvalidRangeToAdjustTheDiscountForVolume {
            get {
                return ResourceManager.GetString("Str_InvalidRangeToAdjustTheDiscountForVolume", resourceCulture);
            }
        }
        
        internal static string Str_InvalidTariffScaleBeginDate {
            get {
                return ResourceManager.GetString("Str_InvalidTariffScaleBeginDate", resourceCulture);
            }
        }
        
        internal static string Str_InvalidTariffScaleEndDate {
            get {
                return ResourceManager.GetString("Str_InvalidTariffScaleEndDate", resourceCulture);
            }
        }
        
        internal static string Str_January {
            get {
                return ResourceManager.GetString("Str_January", resourceCulture);
            }
        }
        
        internal static string Str_July {
            get {
                return ResourceManager.GetString("Str_July", resourceCulture);
            }
        }
        
        internal static string Str_June {
            get {
                return ResourceManager.GetString("Str_June", resourceCulture);
            }
        }
        
        internal static string Str_LastInBlock {
            get {
                return ResourceManager.GetString("Str_LastInBlock", resourceCulture);
            }
        }
        
        internal static string Str_LastInBlockEx {
            get {
                return ResourceManager.GetString("Str_LastInBlockEx", resourceCulture);
            }
        }
        
        internal static string Str_LastPositionMarkup {
            get {
                return ResourceManager.GetString("Str_LastPositionMarkup", resourceCulture);
            }
        }
        
        internal static string Str_LeftMouseButton {
            get {
                return ResourceManager.GetString("Str_LeftMouseButton", resourceCulture);
            }
        }
        
        internal static string Str_LocalMediaplan {
            get {
                return ResourceManager.GetString("Str_LocalMediaplan", resourceCulture);
            }
        }
        
        internal static string Str_LocalOptions {
            get {
                return ResourceManager.GetString("Str_LocalOptions", resourceCulture);
            }
        }
        
        internal static string Str_LocalSpot {
            get {
                return ResourceManager.GetString("Str_LocalSpot", resourceCulture);
            }
        }
        
        internal static string Str_Manager {
            get {
                return ResourceManager.GetString("Str_Manager", resourceCulture);
            }
        }
        
        internal static string Str_ManagerVersion {
            get {
                return ResourceManager.GetString("Str_ManagerVersion", resourceCulture);
            }
        }
        
        internal static string Str_March {
            get {
                return ResourceManager.GetString("Str_March", resourceCulture);
            }
        }
        
        internal static string Str_Margin {
            get {
                return ResourceManager.GetString("Str_Margin", resourceCulture);
            }
        }
        
        internal static string Str_MaxBonusSpotsWarning {
            get {
                return ResourceManager.GetString("Str_MaxBonusSpotsWarning", resourceCulture);
            }
        }
        
        internal static string Str_MaxSpotBonusedOverMax {
            get {
                return ResourceManager.GetString("Str_MaxSpotBonusedOverMax", resourceCulture);
            }
        }
        
        internal static string Str_May {
            get {
                return ResourceManager.GetString("Str_May", resourceCulture);
            }
        }
        
        internal static string Str_MB_AskToOpenTheOpenedMediaplan {
            get {
                return ResourceManager.GetString("Str_MB_AskToOpenTheOpenedMediaplan", resourceCulture);
            }
        }
        
        internal static string Str_MediaPlan {
            get {
                return ResourceManager.GetString("Str_MediaPlan", resourceCulture);
            }
        }
        
        internal static string Str_MediaPlanAgreedStatus {
            get {
                return ResourceManager.GetString("Str_MediaPlanAgreedStatus", resourceCulture);
            }
        }
        
        internal static string Str_MediaPlanApprovedStatus {
            get {
                return ResourceManager.GetString("Str_MediaPlanApprovedStatus", resourceCulture);
            }
        }
        
        internal static string Str_MediaPlanBlockedStatus {
            get {
                return ResourceManager.GetString("Str_MediaPlanBlockedStatus", resourceCulture);
            }
        }
        
        internal static string Str_MediaPlanClosedStatus {
            get {
                return ResourceManager.GetString("Str_MediaPlanClosedStatus", resourceCulture);
            }
        }
        
        internal static string Str_MediaplanContainsNextScheds {
            get {
                return ResourceManager.GetString("Str_MediaplanContainsNextScheds", resourceCulture);
            }
        }
        
        internal static string Str_MediaPlanDontRemoveUsedAccounts {
            get {
                return ResourceManager.GetString("Str_MediaPlanDontRemoveUsedAccounts", resourceCulture);
            }
        }
        
        internal static string Str_MediaPlanForm_MediaPlanCovenantee {
            get {
                return ResourceManager.GetString("Str_MediaPlanForm_MediaPlanCovenantee", resourceCulture);
            }
        }
        
        internal static string Str_MediaplanIsNotSelected {
            get {
                return ResourceManager.GetString("Str_MediaplanIsNotSelected", resourceCulture);
            }
        }
        
        internal static string Str_MediaplanNameRequired {
            get {
                return ResourceManager.GetString("Str_MediaplanNameRequired", resourceCulture);
            }
        }
        
        internal static string Str_MediaPlanNoneStatus {
            get {
                return ResourceManager.GetString("Str_MediaPlanNoneStatus", resourceCulture);
            }
        }
        
        internal static string Str_MediaplanNotChoose {
            get {
                return ResourceManager.GetString("Str_MediaplanNotChoose", resourceCulture);
            }
        }
        
        internal static string Str_MediaplanNotSaved {
            get {
                return ResourceManager.GetString("Str_MediaplanNotSaved", resourceCulture);
            }
        }
        
        internal static string Str_MediaplanPropertiesEdit {
            get {
                return ResourceManager.GetString("Str_MediaplanPropertiesEdit", resourceCulture);
            }
        }
        
        internal static string Str_MediaPlanRemoveConfirmation {
            get {
                return ResourceManager.GetString("Str_MediaPlanRemoveConfirmation", resourceCulture);
            }
        }
        
        internal static string Str_MediaPlanReservedStatus {
            get {
                return ResourceManager.GetString("Str_MediaPlanReservedStatus", resourceCulture);
            }
        }
        
        internal static string Str_MediaPlanSpotsInTimeStateStyle {
            get {
                return ResourceManager.GetString("Str_MediaPlanSpotsInTimeStateStyle", resourceCulture);
            }
        }
        
        internal static string Str_MediaPlanTitle {
            get {
                return ResourceManager.GetString("Str_MediaPlanTitle", resourceCulture);
            }
        }
        
        internal static string Str_MediaPlanToAirStatus {
            get {
                return ResourceManager.GetString("Str_MediaPlanToAirStatus", resourceCulture);
            }
        }
        
        internal static string Str_MiddleMouseButton {
            get {
                return ResourceManager.GetString("Str_MiddleMouseButton", resourceCulture);
            }
        }
        
        internal static string Str_MinNonRepeatableIntervalCheck {
            get {
                return ResourceManager.GetString("Str_MinNonRepeatableIntervalCheck", resourceCulture);
            }
        }
        
        internal static string Str_MinRatioOfStepTarriffingItem {
            get {
                return ResourceManager.GetString("Str_MinRatioOfStepTarriffingItem", resourceCulture);
            }
        }
        
        internal static string Str_Monday {
            get {
                return ResourceManager.GetString("Str_Monday", resourceCulture);
            }
        }
        
        internal static string Str_MoreThenOneFirstTrailer {
            get {
                return ResourceManager.GetString("Str_MoreThenOneFirstTrailer", resourceCulture);
            }
        }
        
        internal static string Str_MoreThenOneLastTrailer {
            get {
                return ResourceManager.GetString("Str_MoreThenOneLastTrailer", resourceCulture);
            }
        }
        
        internal static string Str_MoreThenOneSecondTrailer {
            get {
                return ResourceManager.GetString("Str_MoreThenOneSecondTrailer", resourceCulture);
            }
        }
        
        internal static string Str_MoreThenOneSpotInBlockForClient {
            get {
                return ResourceManager.GetString("Str_MoreThenOneSpotInBlockForClient", resourceCulture);
            }
        }
        
        internal static string Str_MoreThenOneThirdTrailer {
            get {
                return ResourceManager.GetString("Str_MoreThenOneThirdTrailer", resourceCulture);
            }
        }
        
        internal static string Str_MoveMediaPlanWarning {
            get {
                return ResourceManager.GetString("Str_MoveMediaPlanWarning", resourceCulture);
            }
        }
        
        internal static string Str_MpCloseWithoutSave {
            get {
                return ResourceManager.GetString("Str_MpCloseWithoutSave", resourceCulture);
            }
        }
        
        internal static string Str_MpOnlyForReading {
            get {
                return ResourceManager.GetString("Str_MpOnlyForReading", resourceCulture);
            }
        }
        
        internal static string Str_MsgReport1 {
            get {
                return ResourceManager.GetString("Str_MsgReport1", resourceCulture);
            }
        }
        
        internal static string Str_MultiLocalCantSpotAdded {
            get {
                return ResourceManager.GetString("Str_MultiLocalCantSpotAdded", resourceCulture);
            }
        }
        
        internal static string Str_MultiLocalMediaplan {
            get {
                return ResourceManager.GetString("Str_MultiLocalMediaplan", resourceCulture);
            }
        }
        
        internal static string Str_MultilocalSpotDoesNotExist {
            get {
                return ResourceManager.GetString("Str_MultilocalSpotDoesNotExist", resourceCulture);
            }
        }
        
        internal static string Str_MultipleOneToOne {
            get {
                return ResourceManager.GetString("Str_MultipleOneToOne", resourceCulture);
            }
        }
        
        internal static string Str_Multiplication {
            get {
                return ResourceManager.GetString("Str_Multiplication", resourceCulture);
            }
        }
        
        internal static string Str_Name {
            get {
                return ResourceManager.GetString("Str_Name", resourceCulture);
            }
        }
        
        internal static string Str_NeedOneMinSchedule {
            get {
                return ResourceManager.GetString("Str_NeedOneMinSchedule", resourceCulture);
            }
        }
        
        internal static string Str_NetworkIsNull {
            get {
                return ResourceManager.GetString("Str_NetworkIsNull", resourceCulture);
            }
        }
        
        internal static string Str_NetworkNotSelected {
            get {
                return ResourceManager.GetString("Str_NetworkNotSelected", resourceCulture);
            }
        }
        
        internal static string Str_NetworkRequired {
            get {
                return ResourceManager.GetString("Str_NetworkRequired", resourceCulture);
            }
        }
        
        internal static string Str_No {
            get {
                return ResourceManager.GetString("Str_No", resourceCulture);
            }
        }
        
        internal static string Str_NoAvailableSchedules {
            get {
                return ResourceManager.GetString("Str_NoAvailableSchedules", resourceCulture);
            }
        }
        
        internal static string Str_NoPermission {
            get {
                return ResourceManager.GetString("Str_NoPermission", resourceCulture);
            }
        }
        
        internal static string Str_Not {
            get {
                return ResourceManager.GetString("Str_Not", resourceCulture);
            }
        }
        
        internal static string Str_NoTariffScales {
            get {
                return ResourceManager.GetString("Str_NoTariffScales", resourceCulture);
            }
        }
        
        internal static string Str_NotImportedConflict {
            get {
                return ResourceManager.GetString("Str_NotImportedConflict", resourceCulture);
            }
        }
        
        internal static string Str_NotImportedNotFound {
            get {
                return ResourceManager.GetString("Str_NotImportedNotFound", resourceCulture);
            }
        }
        
        internal static string Str_NotReleasedTrailerStyle {
            get {
                return ResourceManager.GetString("Str_NotReleasedTrailerStyle", resourceCulture);
            }
        }
        
        internal static string Str_NotSchedules {
            get {
                return ResourceManager.GetString("Str_NotSchedules", resourceCulture);
            }
        }
        
        internal static string Str_NotUsers {
            get {
                return ResourceManager.GetString("Str_NotUsers", resourceCulture);
            }
        }
        
        internal static string Str_November {
            get {
                return ResourceManager.GetString("Str_November", resourceCulture);
            }
        }
        
        internal static string Str_October {
            get {
                return ResourceManager.GetString("Str_October", resourceCulture);
            }
        }
        
        internal static string Str_OnCloseDayNotification {
            get {
                return ResourceManager.GetString("Str_OnCloseDayNotification", resourceCulture);
            }
        }
        
        internal static string Str_OnCloseDayOpenedMediaPlansNotification {
            get {
                return ResourceManager.GetString("Str_OnCloseDayOpenedMediaPlansNotification", resourceCulture);
            }
        }
        
        internal static string Str_OnCloseDaysNotification {
            get {
                return ResourceManager.GetString("Str_OnCloseDaysNotification", resourceCulture);
            }
        }
        
        internal static string Str_OneSecondCost {
            get {
                return ResourceManager.GetString("Str_OneSecondCost", resourceCulture);
            }
        }
        
        internal static string Str_OneToAll {
            get {
                return ResourceManager.GetString("Str_OneToAll", resourceCulture);
            }
        }
        
        internal static string Str_OneToOneWithRotation {
            get {
                return ResourceManager.GetString("Str_OneToOneWithRotation", resourceCulture);
            }
        }
        
        internal static string Str_OnlyForReading {
            get {
                return ResourceManager.GetString("Str_OnlyForReading", resourceCulture);
            }
        }
        
        internal static string Str_OpenDay {
            get {
                return ResourceManager.GetString("Str_OpenDay", resourceCulture);
            }
        }
        
        internal static string Str_OpenMediaplan {
            get {
                return ResourceManager.GetString("Str_OpenMediaplan", resourceCulture);
            }
        }
        
        internal static string Str_OperationCantComplete {
            get {
                return ResourceManager.GetString("Str_OperationCantComplete", resourceCulture);
            }
        }
        
        internal static string Str_PathIsNotExist {
            get {
                return ResourceManager.GetString("Str_PathIsNotExist", resourceCulture);
            }
        }
        
        internal static string Str_PathToReports {
            get {
                return ResourceManager.GetString("Str_PathToReports", resourceCulture);
            }
        }
        
        internal static string Str_PathToReportsNotExists {
            get {
                return ResourceManager.GetString("Str_PathToReportsNotExists", resourceCulture);
            }
        }
        
        internal static string Str_PaymentRemoveConfirmation {
            get {
                return ResourceManager.GetString("Str_PaymentRemoveConfirmation", resourceCulture);
            }
        }
        
        internal static string Str_PaymentTypeDeleteQuest {
            get {
                return ResourceManager.GetString("Str_PaymentTypeDeleteQuest", resourceCulture);
            }
        }
        
        internal static string Str_PaymentWay_Agency {
            get {
                return ResourceManager.GetString("Str_PaymentWay_Agency", resourceCulture);
            }
        }
        
        internal static string Str_PaymentWay_Barter {
            get {
                return ResourceManager.GetString("Str_PaymentWay_Barter", resourceCulture);
            }
        }
        
        internal static string Str_PaymentWay_DirectSale {
            get {
                return ResourceManager.GetString("Str_PaymentWay_DirectSale", resourceCulture);
            }
        }
        
        internal static string Str_PaymentWay_Promo {
            get {
                return ResourceManager.GetString("Str_PaymentWay_Promo", resourceCulture);
            }
        }
        
        internal static string Str_PaymentWay_RegionalSale {
            get {
                return ResourceManager.GetString("Str_PaymentWay_RegionalSale", resourceCulture);
            }
        }
        
        internal static string Str_PeriodFromOfStepTarriffingItem {
            get {
                return ResourceManager.GetString("Str_PeriodFromOfStepTarriffingItem", resourceCulture);
            }
        }
        
        internal static string Str_PeriodToOfStepTarriffingItem {
            get {
                return ResourceManager.GetString("Str_PeriodToOfStepTarriffingItem", resourceCulture);
            }
        }
        
        internal static string Str_PHIsDeleted {
            get {
                return ResourceManager.GetString("Str_PHIsDeleted", resourceCulture);
            }
        }
        
        internal static string Str_PhItemName {
            get {
                return ResourceManager.GetString("Str_PhItemName", resourceCulture);
            }
        }
        
        internal static string Str_PhonogramDeleted {
            get {
                return ResourceManager.GetString("Str_PhonogramDeleted", resourceCulture);
            }
        }
        
        internal static string Str_PhonogramIsInUse {
            get {
                return ResourceManager.GetString("Str_PhonogramIsInUse", resourceCulture);
            }
        }
        
        internal static string Str_PhonogramIsInUseDontChangeNumber {
            get {
                return ResourceManager.GetString("Str_PhonogramIsInUseDontChangeNumber", resourceCulture);
            }
        }
        
        internal static string Str_PhonogramMarkedDeleted {
            get {
                return ResourceManager.GetString("Str_PhonogramMarkedDeleted", resourceCulture);
            }
        }
        
        internal static string Str_PhonogramNotReleased {
            get {
                return ResourceManager.GetString("Str_PhonogramNotReleased", resourceCulture);
            }
        }
        
        internal static string Str_PhonogramNotSelected {
            get {
                return ResourceManager.GetString("Str_PhonogramNotSelected", resourceCulture);
            }
        }
        
        internal static string Str_PhonogramNotSet {
            get {
                return ResourceManager.GetString("Str_PhonogramNotSet", resourceCulture);
            }
        }
        
        internal static string Str_PhonogramReleased {
            get {
                return ResourceManager.GetString("Str_PhonogramReleased", resourceCulture);
            }
        }
        
        internal static string Str_PhonogramRemoveConfirmation {
            get {
                return ResourceManager.GetString("Str_PhonogramRemoveConfirmation", resourceCulture);
            }
        }
        
        internal static string Str_Phonograms {
            get {
                return ResourceManager.GetString("Str_Phonograms", resourceCulture);
            }
        }
        
        internal static string Str_PhonogramsSummary {
            get {
                return ResourceManager.GetString("Str_PhonogramsSummary", resourceCulture);
            }
        }
        
        internal static string Str_PhonogramType_BlockShow {
            get {
                return ResourceManager.GetString("Str_PhonogramType_BlockShow", resourceCulture);
            }
        }
        
        internal static string Str_PhonogramType_DirectInclusion {
            get {
                return ResourceManager.GetString("Str_PhonogramType_DirectInclusion", resourceCulture);
            }
        }
        
        internal static string Str_PhonogramType_Sponsoring {
            get {
                return ResourceManager.GetString("Str_PhonogramType_Sponsoring", resourceCulture);
            }
        }
        
        internal static string Str_PhWithoutBroadcastConflict {
            get {
                return ResourceManager.GetString("Str_PhWithoutBroadcastConflict", resourceCulture);
            }
        }
        
        internal static string Str_PluginName {
            get {
                return ResourceManager.GetString("Str_PluginName", resourceCulture);
            }
        }
        
        internal static string Str_ProgressDone {
            get {
                return ResourceManager.GetString("Str_ProgressDone", resourceCulture);
            }
        }
        
        internal static string Str_Promo {
            get {
                return ResourceManager.GetString("Str_Promo", resourceCulture);
            }
        }
        
        internal static string Str_QuestionSpots {
            get {
                return ResourceManager.GetString("Str_QuestionSpots", resourceCulture);
            }
        }
        
        internal static string Str_RatioOfStepTarriffingItem {
            get {
                return ResourceManager.GetString("Str_RatioOfStepTarriffingItem", resourceCulture);
            }
        }
        
        internal static string Str_ReadOnlyMark {
            get {
                return ResourceManager.GetString("Str_ReadOnlyMark", resourceCulture);
            }
        }
        
        internal static string Str_RegionalSale {
            get {
                return ResourceManager.GetString("Str_RegionalSale", resourceCulture);
            }
        }
        
        internal static string Str_ReleasedCount {
            get {
                return ResourceManager.GetString("Str_ReleasedCount", resourceCulture);
            }
        }
        
        internal static string Str_ReleasedTrailerStyle {
            get {
                return ResourceManager.GetString("Str_ReleasedTrailerStyle", resourceCulture);
            }
        }
        
        internal static string Str_RelocatingSpots {
            get {
                return ResourceManager.GetString("Str_RelocatingSpots", resourceCulture);
            }
        }
        
        internal static string Str_Remaining {
            get {
                return ResourceManager.GetString("Str_Remaining", resourceCulture);
            }
        }
        
        internal static string Str_Replacement {
            get {
                return ResourceManager.GetString("Str_Replacement", resourceCulture);
            }
        }
        
        internal static string Str_Report_CovenanteeBalance {
            get {
                return ResourceManager.GetString("Str_Report_CovenanteeBalance", resourceCulture);
            }
        }
        
        internal static string Str_Report_MediaPlan {
            get {
                return ResourceManager.GetString("Str_Report_MediaPlan", resourceCulture);
            }
        }
        
        internal static string Str_Report_MediaPlanAirCertificate {
            get {
                return ResourceManager.GetString("Str_Report_MediaPlanAirCertificate", resourceCulture);
            }
        }
        
        internal static string Str_Report_OrdersForPeriod {
            get {
                return ResourceManager.GetString("Str_Report_OrdersForPeriod", resourceCulture);
            }
        }
        
        internal static string Str_Report_PlaceForPeriod {
            get {
                return ResourceManager.GetString("Str_Report_PlaceForPeriod", resourceCulture);
            }
        }
        
        internal static string Str_Report_PlaylistForPeriod {
            get {
                return ResourceManager.GetString("Str_Report_PlaylistForPeriod", resourceCulture);
            }
        }
        
        internal static string Str_Report_RequestOnAccount {
            get {
                return ResourceManager.GetString("Str_Report_RequestOnAccount", resourceCulture);
            }
        }
        
        internal static string Str_Report_Schedule {
            get {
                return ResourceManager.GetString("Str_Report_Schedule", resourceCulture);
            }
        }
        
        internal static string Str_Report_Technical {
            get {
                return ResourceManager.GetString("Str_Report_Technical", resourceCulture);
            }
        }
        
        internal static string Str_ReportCreateError {
            get {
                return ResourceManager.GetString("Str_ReportCreateError", resourceCulture);
            }
        }
        
        internal static string Str_ReportNotFormed_ChooseFrequency {
            get {
                return ResourceManager.GetString("Str_ReportNotFormed_ChooseFrequency", resourceCulture);
            }
        }
        
        internal static string Str_ReportNotFormed_MediaplanMissedOnThisFrequency {
            get {
                return ResourceManager.GetString("Str_ReportNotFormed_MediaplanMissedOnThisFrequency", resourceCulture);
            }
        }
        
        internal static string Str_ReportWithNameExists {
            get {
                return ResourceManager.GetString("Str_ReportWithNameExists", resourceCulture);
            }
        }
        
        internal static string Str_ResetDiscount {
            get {
                return ResourceManager.GetString("Str_ResetDiscount", resourceCulture);
            }
        }
        
        internal static string Str_ResourceNotFound {
            get {
                return ResourceManager.GetString("Str_ResourceNotFound", resourceCulture);
            }
        }
        
        internal static string Str_RightMouseButton {
            get {
                return ResourceManager.GetString("Str_RightMouseButton", resourceCulture);
            }
        }
        
        internal static string Str_RuntimeIsNil {
            get {
                return ResourceManager.GetString("Str_RuntimeIsNil", resourceCulture);
            }
        }
        
        internal static string Str_Saturday {
            get {
                return ResourceManager.GetString("Str_Saturday", resourceCulture);
            }
        }
        
        internal static string Str_SaveChangesText {
            get {
                return ResourceManager.GetString("Str_SaveChangesText", resourceCulture);
            }
        }
        
        internal static string Str_SaveChangesTitle {
            get {
                return ResourceManager.GetString("Str_SaveChangesTitle", resourceCulture);
            }
        }
        
        internal static string Str_SaveDataChangesQuestion {
            get {
                return ResourceManager.GetString("Str_SaveDataChangesQuestion", resourceCulture);
            }
        }
        
        internal static string Str_Schedule {
            get {
                return ResourceManager.GetString("Str_Schedule", resourceCulture);
            }
        }
        
        internal static string Str_ScheduleIsNull {
            get {
                return ResourceManager.GetString("Str_ScheduleIsNull", resourceCulture);
            }
        }
        
        internal static string Str_SchedulesTreeAll {
            get {
                return ResourceManager.GetString("Str_SchedulesTreeAll", resourceCulture);
            }
        }
        
        internal static string Str_ScheduleWasNotAdded {
            get {
                return ResourceManager.GetString("Str_ScheduleWasNotAdded", resourceCulture);
            }
        }
        
        internal static string Str_SeasonDiscount {
            get {
                return ResourceManager.GetString("Str_SeasonDiscount", resourceCulture);
            }
        }
        
        internal static string Str_SecondCommitedOperations {
            get {
                return ResourceManager.GetString("Str_SecondCommitedOperations", resourceCulture);
            }
        }
        
        internal static string Str_SecondInBlock {
            get {
                return ResourceManager.GetString("Str_SecondInBlock", resourceCulture);
            }
        }
        
        internal static string Str_SecondInBlockEx {
            get {
                return ResourceManager.GetString("Str_SecondInBlockEx", resourceCulture);
            }
        }
        
        internal static string Str_SecondPositionMarkup {
            get {
                return ResourceManager.GetString("Str_SecondPositionMarkup", resourceCulture);
            }
        }
        
        internal static string Str_Seconds {
            get {
                return ResourceManager.GetString("Str_Seconds", resourceCulture);
            }
        }
        
        internal static string Str_SecondsIdentifier {
            get {
                return ResourceManager.GetString("Str_SecondsIdentifier", resourceCulture);
            }
        }
        
        internal static string Str_SelectCovenantee {
            get {
                return ResourceManager.GetString("Str_SelectCovenantee", resourceCulture);
            }
        }
        
        internal static string Str_SelectDefaultPaymentTypeTitle {
            get {
                return ResourceManager.GetString("Str_SelectDefaultPaymentTypeTitle", resourceCulture);
            }
        }
        
        internal static string Str_SelectMediaplan {
            get {
                return ResourceManager.GetString("Str_SelectMediaplan", resourceCulture);
            }
        }
        
        internal static string Str_SelectValue {
            get {
                return ResourceManager.GetString("Str_SelectValue", resourceCulture);
            }
        }
        
        internal static string Str_September {
            get {
                return ResourceManager.GetString("Str_September", resourceCulture);
            }
        }
        
        internal static string Str_SetDiscount {
            get {
                return ResourceManager.GetString("Str_SetDiscount", resourceCulture);
            }
        }
        
        internal static string Str_SetPhonogramNotReleased {
            get {
                return ResourceManager.GetString("Str_SetPhonogramNotReleased", resourceCulture);
            }
        }
        
        internal static string Str_SetPhonogramReleased {
            get {
                return ResourceManager.GetString("Str_SetPhonogramReleased", resourceCulture);
            }
        }
        
        internal static string Str_ShedulesNotExists {
            get {
                return ResourceManager.GetString("Str_ShedulesNotExists", resourceCulture);
            }
        }
        
        internal static string Str_SheetToImportData {
            get {
                return ResourceManager.GetString("Str_SheetToImportData", resourceCulture);
            }
        }
        
        internal static string Str_ShowWithMediaplan {
            get {
                return ResourceManager.GetString("Str_ShowWithMediaplan", resourceCulture);
            }
        }
        
        internal static string Str_ShowWithoutMediaplan {
            get {
                return ResourceManager.GetString("Str_ShowWithoutMediaplan", resourceCulture);
            }
        }
        
        internal static string Str_SingleClick {
            get {
                return ResourceManager.GetString("Str_SingleClick", resourceCulture);
            }
        }
        
        internal static string Str_SponsoringElementType {
            get {
                return ResourceManager.GetString("Str_SponsoringElementType", resourceCulture);
            }
        }
        
        internal static string Str_Spot {
            get {
                return ResourceManager.GetString("Str_Spot", resourceCulture);
            }
        }
        
        internal static string Str_SpotAdditionError {
            get {
                return ResourceManager.GetString("Str_SpotAdditionError", resourceCulture);
            }
        }
        
        internal static string Str_SpotDiscount {
            get {
                return ResourceManager.GetString("Str_SpotDiscount", resourceCulture);
            }
        }
        
        internal static string Str_SpotDoesNotExist {
            get {
                return ResourceManager.GetString("Str_SpotDoesNotExist", resourceCulture);
            }
        }
        
        internal static string Str_SpotDoesNotRemove {
            get {
                return ResourceManager.GetString("Str_SpotDoesNotRemove", resourceCulture);
            }
        }
        
        internal static string Str_SpotDoesNotRemoveBecauseLocked {
            get {
                return ResourceManager.GetString("Str_SpotDoesNotRemoveBecauseLocked", resourceCulture);
            }
        }
        
        internal static string Str_SpotDoNotContainSectoring {
            get {
                return ResourceManager.GetString("Str_SpotDoNotContainSectoring", resourceCulture);
            }
        }
        
        internal static string Str_SpotElementType {
            get {
                return ResourceManager.GetString("Str_SpotElementType", resourceCulture);
            }
        }
        
        internal static string Str_SpotIsAbsent {
            get {
                return ResourceManager.GetString("Str_SpotIsAbsent", resourceCulture);
            }
        }
        
        internal static string Str_SpotNotExist {
            get {
                return ResourceManager.GetString("Str_SpotNotExist", resourceCulture);
            }
        }
        
        internal static string Str_SpotPositioning {
            get {
                return ResourceManager.GetString("Str_SpotPositioning", resourceCulture);
            }
        }
        
        internal static string Str_SpotProperties {
            get {
                return ResourceManager.GetString("Str_SpotProperties", resourceCulture);
            }
        }
        
        internal static string Str_SpotRuntimeIsEmpty {
            get {
                return ResourceManager.GetString("Str_SpotRuntimeIsEmpty", resourceCulture);
            }
        }
        
        internal static string Str_SpotsWithSamePositions {
            get {
                return ResourceManager.GetString("Str_SpotsWithSamePositions", resourceCulture);
            }
        }
        
        internal static string Str_SpotsWithSamePositions2 {
            get {
                return ResourceManager.GetString("Str_SpotsWithSamePositions2", resourceCulture);
            }
        }
        
        internal static string Str_SpotTooltipTitle {
            get {
                return ResourceManager.GetString("Str_SpotTooltipTitle", resourceCulture);
            }
        }
        
        internal static string Str_SpotTypeName {
            get {
                return ResourceManager.GetString("Str_SpotTypeName", resourceCulture);
            }
        }
        
        internal static string Str_SpotTypeUsed {
            get {
                return ResourceManager.GetString("Str_SpotTypeUsed", resourceCulture);
            }
        }
        
        internal static string Str_SpotTypeUsedInBaseCosts {
            get {
                return ResourceManager.GetString("Str_SpotTypeUsedInBaseCosts", resourceCulture);
            }
        }
        
        internal static string Str_SpotTypeWithNameExists {
            get {
                return ResourceManager.GetString("Str_SpotTypeWithNameExists", resourceCulture);
            }
        }
        
        internal static string Str_StartDaySelectForm_OnSetDefaultNotification {
            get {
                return ResourceManager.GetString("Str_StartDaySelectForm_OnSetDefaultNotification", resourceCulture);
            }
        }
        
        internal static string Str_StatusChangeConfirmation {
            get {
                return ResourceManager.GetString("Str_StatusChangeConfirmation", resourceCulture);
            }
        }
        
        internal static string Str_StatusRevertConfirmation {
            get {
                return ResourceManager.GetString("Str_StatusRevertConfirmation", resourceCulture);
            }
        }
        
        internal static string Str_StepScaleMinBlockFound {
            get {
                return ResourceManager.GetString("Str_StepScaleMinBlockFound", resourceCulture);
            }
        }
        
        internal static string Str_StepScaleMinBlockSize {
            get {
                return ResourceManager.GetString("Str_StepScaleMinBlockSize", resourceCulture);
            }
        }
        
        internal static string Str_Sunday {
            get {
                return ResourceManager.GetString("Str_Sunday", resourceCulture);
            }
        }
        
        internal static string Str_TafirrTypeBySeconds {
            get {
                return ResourceManager.GetString("Str_TafirrTypeBySeconds", resourceCulture);
            }
        }
        
        internal static string Str_TafirrTypeBySpot {
            get {
                return ResourceManager.GetString("Str_TafirrTypeBySpot", resourceCulture);
            }
        }
        
        internal static string Str_TafirrTypeBySteps {
            get {
                return ResourceManager.GetString("Str_TafirrTypeBySteps", resourceCulture);
            }
        }
        
        internal static string Str_TagsWithinConflict {
            get {
                return ResourceManager.GetString("Str_TagsWithinConflict", resourceCulture);
            }
        }
        
        internal static string Str_TagsWithoutConflict {
            get {
                return ResourceManager.GetString("Str_TagsWithoutConflict", resourceCulture);
            }
        }
        
        internal static string Str_TariffScaleAbbr {
            get {
                return ResourceManager.GetString("Str_TariffScaleAbbr", resourceCulture);
            }
        }
        
        internal static string Str_TariffScaleChangeConfirmation {
            get {
                return ResourceManager.GetString("Str_TariffScaleChangeConfirmation", resourceCulture);
            }
        }
        
        internal static string Str_TariffScaleForm_DefaultDiscountValueInvalidRange {
            get {
                return ResourceManager.GetString("Str_TariffScaleForm_DefaultDiscountValueInvalidRange", resourceCulture);
            }
        }
        
        internal static string Str_TariffScaleForm_DiscountValueInvalidRange {
            get {
                return ResourceManager.GetString("Str_TariffScaleForm_DiscountValueInvalidRange", resourceCulture);
            }
        }
        
        internal static string Str_TariffScaleForm_MaxDiscountValueTooLess {
            get {
                return ResourceManager.GetString("Str_TariffScaleForm_MaxDiscountValueTooLess", resourceCulture);
            }
        }
        
        internal static string Str_TariffScaleForm_RemoveOtherDayMenuItem {
            get {
                return ResourceManager.GetString("Str_TariffScaleForm_RemoveOtherDayMenuItem", resourceCulture);
            }
        }
        
        internal static string Str_TariffScaleForm_SelectOtherDayMenuItem {
            get {
                return ResourceManager.GetString("Str_TariffScaleForm_SelectOtherDayMenuItem", resourceCulture);
            }
        }
        
        internal static string Str_TariffScaleNameEmpty {
            get {
                return ResourceManager.GetString("Str_TariffScaleNameEmpty", resourceCulture);
            }
        }
        
        internal static string Str_TariffScaleRemoveConfirmation {
            get {
                return ResourceManager.GetString("Str_TariffScaleRemoveConfirmation", resourceCulture);
            }
        }
        
        internal static string Str_TariffScaleRequired {
            get {
                return ResourceManager.GetString("Str_TariffScaleRequired", resourceCulture);
            }
        }
        
        internal static string Str_TariffScaleWithNameExists {
            get {
                return ResourceManager.GetString("Str_TariffScaleWithNameExists", resourceCulture);
            }
        }
        
        internal static string Str_TarificationType_PerSecond {
            get {
                return ResourceManager.GetString("Str_TarificationType_PerSecond", resourceCulture);
            }
        }
        
        internal static string Str_TarificationType_PerShow {
            get {
                return ResourceManager.GetString("Str_TarificationType_PerShow", resourceCulture);
            }
        }
        
        internal static string Str_TarificationType_PerStep {
            get {
                return ResourceManager.GetString("Str_TarificationType_PerStep", resourceCulture);
            }
        }
        
        internal static string Str_TextItemName {
            get {
                return ResourceManager.GetString("Str_TextItemName", resourceCulture);
            }
        }
        
        internal static string Str_ThirdCommitedOperations {
            get {
                return ResourceManager.GetString("Str_ThirdCommitedOperations", resourceCulture);
            }
        }
        
        internal static string Str_ThirdInBlock {
            get {
                return ResourceManager.GetString("Str_ThirdInBlock", resourceCulture);
            }
        }
        
        internal static string Str_ThirdInBlockEx {
            get {
                return ResourceManager.GetString("Str_ThirdInBlockEx", resourceCulture);
            }
        }
        
        internal static string Str_ThirdPositionMarkup {
            get {
                return ResourceManager.GetString("Str_ThirdPositionMarkup", resourceCulture);
            }
        }
        
        internal static string Str_Thursday {
            get {
                return ResourceManager.GetString("Str_Thursday", resourceCulture);
            }
        }
        
        internal static string Str_Time {
            get {
                return ResourceManager.GetString("Str_Time", resourceCulture);
            }
        }
        
        internal static string Str_TimeDate {
            get {
                return ResourceManager.GetString("Str_TimeDate", resourceCulture);
            }
        }
        
        internal static string Str_TitleReportGeneration {
            get {
                return ResourceManager.GetString("Str_TitleReportGeneration", resourceCulture);
            }
        }
        
        internal static string Str_Today {
            get {
                return ResourceManager.GetString("Str_Today", resourceCulture);
            }
        }
        
        internal static string Str_Total {
            get {
                return ResourceManager.GetString("Str_Total", resourceCulture);
            }
        }
        
        internal static string Str_TotalDiscountOverflow {
            get {
                return ResourceManager.GetString("Str_TotalDiscountOverflow", resourceCulture);
            }
        }
        
        internal static string Str_TotalDiscountOverflowWarning {
            get {
                return ResourceManager.GetString("Str_TotalDiscountOverflowWarning", resourceCulture);
            }
        }
        
        internal static string Str_TotalNumberOfElements {
            get {
                return ResourceManager.GetString("Str_TotalNumberOfElements", resourceCulture);
            }
        }
        
        internal static string Str_TotalWithMaxDiscount {
            get {
                return ResourceManager.GetString("Str_TotalWithMaxDiscount", resourceCulture);
            }
        }
        
        internal static string Str_TotalWithoutVAT {
            get {
                return ResourceManager.GetString("Str_TotalWithoutVAT", resourceCulture);
            }
        }
        
        internal static string Str_TotalWithVAT {
            get {
                return ResourceManager.GetString("Str_TotalWithVAT", resourceCulture);
            }
        }
        
        internal static string Str_TrafficManagerVersion {
            get {
                return ResourceManager.GetString("Str_TrafficManagerVersion", resourceCulture);
            }
        }
        
        internal static string Str_TrailerNotAddMediaplanBlocked {
            get {
                return ResourceManager.GetString("Str_TrailerNotAddMediaplanBlocked", resourceCulture);
            }
        }
        
        internal static string Str_TrailersDuration {
            get {
                return ResourceManager.GetString("Str_TrailersDuration", resourceCulture);
            }
        }
        
        internal static string Str_Transform {
            get {
                return ResourceManager.GetString("Str_Transform", resourceCulture);
            }
        }
        
        internal static string Str_TransformationError {
            get {
                return ResourceManager.GetString("Str_TransformationError", resourceCulture);
            }
        }
        
        internal static string Str_TransformQuestion {
            get {
                return ResourceManager.GetString("Str_TransformQuestion", resourceCulture);
            }
        }
        
        internal static string Str_TransformTitle {
            get {
                return ResourceManager.GetString("Str_TransformTitle", resourceCulture);
            }
        }
        
        internal static string Str_TranslationCount {
            get {
                return ResourceManager.GetString("Str_TranslationCount", resourceCulture);
            }
        }
        
        internal static string Str_TranslationPrice {
            get {
                return ResourceManager.GetString("Str_TranslationPrice", resourceCulture);
            }
        }
        
        internal static string Str_Tuesday {
            get {
                return ResourceManager.GetString("Str_Tuesday", resourceCulture);
            }
        }
        
        internal static string Str_Unbound {
            get {
                return ResourceManager.GetString("Str_Unbound", resourceCulture);
            }
        }
        
        internal static string Str_Unspecified {
            get {
                return ResourceManager.GetString("Str_Unspecified", resourceCulture);
            }
        }
        
        internal static string Str_UpdateHorizontalGridQuestion {
            get {
                return ResourceManager.GetString("Str_UpdateHorizontalGridQuestion", resourceCulture);
            }
        }
        
        internal static string Str_UsedDiscounts {
            get {
                return ResourceManager.GetString("Str_UsedDiscounts", resourceCulture);
            }
        }
        
        internal static string Str_VAT {
            get {
                return ResourceManager.GetString("Str_VAT", resourceCulture);
            }
        }
        
        internal static string Str_VAT18 {
            get {
                return ResourceManager.GetString("Str_VAT18", resourceCulture);
            }
        }
        
        internal static string Str_VersionDeleteWarning {
            get {
                return ResourceManager.GetString("Str_VersionDeleteWarning", resourceCulture);
            }
        }
        
        internal static string Str_VerticalConflict {
            get {
                return ResourceManager.GetString("Str_VerticalConflict", resourceCulture);
            }
        }
        
        internal static string Str_VG_AdvertScheduleOn {
            get {
                return ResourceManager.GetString("Str_VG_AdvertScheduleOn", resourceCulture);
            }
        }
        
        internal static string Str_VG_BlockTime {
            get {
                return ResourceManager.GetString("Str_VG_BlockTime", resourceCulture);
            }
        }
        
        internal static string Str_VG_Bonus {
            get {
                return ResourceManager.GetString("Str_VG_Bonus", resourceCulture);
            }
        }
        
        internal static string Str_VG_ColumnSort {
            get {
                return ResourceManager.GetString("Str_VG_ColumnSort", resourceCulture);
            }
        }
        
        internal static string Str_VG_Conflicts {
            get {
                return ResourceManager.GetString("Str_VG_Conflicts", resourceCulture);
            }
        }
        
        internal static string Str_VG_Description {
            get {
                return ResourceManager.GetString("Str_VG_Description", resourceCulture);
            }
        }
        
        internal static string Str_VG_Duration {
            get {
                return ResourceManager.GetString("Str_VG_Duration", resourceCulture);
            }
        }
        
        internal static string Str_VG_Exit {
            get {
                return ResourceManager.GetString("Str_VG_Exit", resourceCulture);
            }
        }
        
        internal static string Str_VG_ExitDate {
            get {
                return ResourceManager.GetString("Str_VG_ExitDate", resourceCulture);
            }
        }
        
        internal static string Str_VG_Line {
            get {
                return ResourceManager.GetString("Str_VG_Line", resourceCulture);
            }
        }
        
        internal static string Str_VG_Mediaplan {
            get {
                return ResourceManager.GetString("Str_VG_Mediaplan", resourceCulture);
            }
        }
        
        internal static string Str_VG_Name {
            get {
                return ResourceManager.GetString("Str_VG_Name", resourceCulture);
            }
        }
        
        internal static string Str_VG_Number {
            get {
                return ResourceManager.GetString("Str_VG_Number", resourceCulture);
            }
        }
        
        internal static string Str_VG_PaymentType {
            get {
                return ResourceManager.GetString("Str_VG_PaymentType", resourceCulture);
            }
        }
        
        internal static string Str_VG_PaymentWay {
            get {
                return ResourceManager.GetString("Str_VG_PaymentWay", resourceCulture);
            }
        }
        
        internal static string Str_VG_Positioning {
            get {
                return ResourceManager.GetString("Str_VG_Positioning", resourceCulture);
            }
        }
        
        internal static string Str_VG_Status {
            get {
                return ResourceManager.GetString("Str_VG_Status", resourceCulture);
            }
        }
        
        internal static string Str_VG_Text {
            get {
                return ResourceManager.GetString("Str_VG_Text", resourceCulture);
            }
        }
        
        internal static string Str_VG_Title1 {
            get {
                return ResourceManager.GetString("Str_VG_Title1", resourceCulture);
            }
        }
        
        internal static string Str_VG_Title2 {
            get {
                return ResourceManager.GetString("Str_VG_Title2", resourceCulture);
            }
        }
        
        internal static string Str_VG_Title3 {
            get {
                return ResourceManager.GetString("Str_VG_Title3", resourceCulture);
            }
        }
        
        internal static string Str_VG_Type {
            get {
                return ResourceManager.GetString("Str_VG_Type", resourceCulture);
            }
        }
        
        internal static string Str_VG_Voice {
            get {
                return ResourceManager.GetString("Str_VG_Voice", resourceCulture);
            }
        }
        
        internal static string Str_ViewMode {
            get {
                return ResourceManager.GetString("Str_ViewMode", resourceCulture);
            }
        }
        
        internal static string Str_VoiceRepeatBlockCheck {
            get {
                return ResourceManager.GetString("Str_VoiceRepeatBlockCheck", resourceCulture);
            }
        }
        
        internal static string Str_VolumeDiscount {
            get {
                return ResourceManager.GetString("Str_VolumeDiscount", resourceCulture);
            }
        }
        
        internal static string Str_Warning {
            get {
                return ResourceManager.GetString("Str_Warning", resourceCulture);
            }
        }
        
        internal static string Str_Wednesday {
            get {
                return ResourceManager.GetString("Str_Wednesday", resourceCulture);
            }
        }
        
        internal static string Str_Weekend {
            get {
                return ResourceManager.GetString("Str_Weekend", resourceCulture);
            }
        }
        
        internal static string Str_WeekendStyle {
            get {
                return ResourceManager.GetString("Str_WeekendStyle", resourceCulture);
            }
        }
        
        internal static string Str_WholenessViolation {
            get {
                return ResourceManager.GetString("Str_WholenessViolation", resourceCulture);
            }
        }
        
        internal static string Str_WorkDay {
            get {
                return ResourceManager.GetString("Str_WorkDay", resourceCulture);
            }
        }
        
        internal static string Str_Yes {
            get {
                return ResourceManager.GetString("Str_Yes", resourceCulture);
            }
        }
        
        internal static string url_Mediaplaner_help {
            get {
                return ResourceManager.GetString("url_Mediaplaner_help", resourceCulture);
            }
        }
        
        internal static string ViewIntervalType_Custom {
            get {
                return ResourceManager.GetString("ViewIntervalType_Custom", resourceCulture);
            }
        }
        
        internal static string ViewIntervalType_Mediaplan {
            get {
                return ResourceManager.GetString("ViewIntervalType_Mediaplan", resourceCulture);
            }
        }
        
        internal static string ViewIntervalType_Week1 {
            get {
                return ResourceManager.GetString("ViewIntervalType_Week1", resourceCulture);
            }
        }
        
        internal static string ViewIntervalType_Week2 {
            get {
                return ResourceManager.GetString("ViewIntervalType_Week2", resourceCulture);
            }
        }
        
        internal static string ViewIntervalType_Week4 {
            get {
                return ResourceManager.GetString("ViewIntervalType_Week4", resourceCulture);
            }
        }
    }
}
