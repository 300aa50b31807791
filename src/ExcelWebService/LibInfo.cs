namespace WinExcelIEview.ExcelWebService {
    using System.Xml.Serialization;
    using WinExcelIEview.Model;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class LibInfo {
        
        private int libInfoIdField;
        
        private string appIdField;
        
        private string appNameField;
        
        private string uploaderField;
        
        private string descriptionField;
        
        private string coverPictureField;
        
        private string topPictureField;
        
        private int excelCountField;
        
        private int visitCountField;
        
        private Category[] categoryItemsField;
        
        private TagInfo[] tagInfoItemsField;
        
        /// <remarks/>
        public int LibInfoId {
            get {
                return this.libInfoIdField;
            }
            set {
                this.libInfoIdField = value;
            }
        }
        
        /// <remarks/>
        public string AppId {
            get {
                return this.appIdField;
            }
            set {
                this.appIdField = value;
            }
        }
        
        /// <remarks/>
        public string AppName {
            get {
                return this.appNameField;
            }
            set {
                this.appNameField = value;
            }
        }
        
        /// <remarks/>
        public string Uploader {
            get {
                return this.uploaderField;
            }
            set {
                this.uploaderField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public string CoverPicture {
            get {
                return this.coverPictureField;
            }
            set {
                this.coverPictureField = value;
            }
        }
        
        /// <remarks/>
        public string TopPicture {
            get {
                return this.topPictureField;
            }
            set {
                this.topPictureField = value;
            }
        }
        
        /// <remarks/>
        public int ExcelCount {
            get {
                return this.excelCountField;
            }
            set {
                this.excelCountField = value;
            }
        }
        
        /// <remarks/>
        public int VisitCount {
            get {
                return this.visitCountField;
            }
            set {
                this.visitCountField = value;
            }
        }
        
        /// <remarks/>
        public Category[] CategoryItems {
            get {
                return this.categoryItemsField;
            }
            set {
                this.categoryItemsField = value;
            }
        }
        
        /// <remarks/>
        public TagInfo[] TagInfoItems {
            get {
                return this.tagInfoItemsField;
            }
            set {
                this.tagInfoItemsField = value;
            }
        }
    }
}
