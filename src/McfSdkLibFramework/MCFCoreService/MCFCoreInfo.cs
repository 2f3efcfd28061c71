namespace McfSdkLibFramework.MCFCoreService
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "MCFInfo", Namespace = "http://schemas.datacontract.org/2004/07/MCFWcfService")]
    [System.SerializableAttribute()]
    public class MCFInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MCFStatus StatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VersionField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public MCFStatus Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                if ((this.StatusField.Equals(value) != true))
                {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version
        {
            get
            {
                return this.VersionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.VersionField, value) != true))
                {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "AppInfo", Namespace = "http://schemas.datacontract.org/2004/07/MCFWcfService.Model")]
    [System.SerializableAttribute()]
    public class AppInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AppNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AppPackageFamilyNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AppVersionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SdkVersionField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AppName
        {
            get
            {
                return this.AppNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AppNameField, value) != true))
                {
                    this.AppNameField = value;
                    this.RaisePropertyChanged("AppName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AppPackageFamilyName
        {
            get
            {
                return this.AppPackageFamilyNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AppPackageFamilyNameField, value) != true))
                {
                    this.AppPackageFamilyNameField = value;
                    this.RaisePropertyChanged("AppPackageFamilyName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AppVersion
        {
            get
            {
                return this.AppVersionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AppVersionField, value) != true))
                {
                    this.AppVersionField = value;
                    this.RaisePropertyChanged("AppVersion");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SdkVersion
        {
            get
            {
                return this.SdkVersionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SdkVersionField, value) != true))
                {
                    this.SdkVersionField = value;
                    this.RaisePropertyChanged("SdkVersion");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ContinuityNetworkPolicy", Namespace = "http://schemas.datacontract.org/2004/07/MCFWcfService.Model")]
    [System.SerializableAttribute()]
    public class ContinuityNetworkPolicy : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mDesiredAvailableWifiInterfaceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mDesiredConnectedWifiInterfaceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Topology mTopologyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private NetworkType mTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mRequiredWifiInterfaceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool mIsWifiInterfaceConnectedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string mWifiApSsidField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool mIsEnableWifiRequestedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mNeedToDisconnectInterfaceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mExpectedMccResultField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int[] mAvailableWifiInterfaceListField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int mDesiredAvailableWifiInterface
        {
            get
            {
                return this.mDesiredAvailableWifiInterfaceField;
            }
            set
            {
                if ((this.mDesiredAvailableWifiInterfaceField.Equals(value) != true))
                {
                    this.mDesiredAvailableWifiInterfaceField = value;
                    this.RaisePropertyChanged("mDesiredAvailableWifiInterface");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int mDesiredConnectedWifiInterface
        {
            get
            {
                return this.mDesiredConnectedWifiInterfaceField;
            }
            set
            {
                if ((this.mDesiredConnectedWifiInterfaceField.Equals(value) != true))
                {
                    this.mDesiredConnectedWifiInterfaceField = value;
                    this.RaisePropertyChanged("mDesiredConnectedWifiInterface");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Topology mTopology
        {
            get
            {
                return this.mTopologyField;
            }
            set
            {
                if ((this.mTopologyField.Equals(value) != true))
                {
                    this.mTopologyField = value;
                    this.RaisePropertyChanged("mTopology");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NetworkType mType
        {
            get
            {
                return this.mTypeField;
            }
            set
            {
                if ((this.mTypeField.Equals(value) != true))
                {
                    this.mTypeField = value;
                    this.RaisePropertyChanged("mType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public int mRequiredWifiInterface
        {
            get
            {
                return this.mRequiredWifiInterfaceField;
            }
            set
            {
                if ((this.mRequiredWifiInterfaceField.Equals(value) != true))
                {
                    this.mRequiredWifiInterfaceField = value;
                    this.RaisePropertyChanged("mRequiredWifiInterface");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public bool mIsWifiInterfaceConnected
        {
            get
            {
                return this.mIsWifiInterfaceConnectedField;
            }
            set
            {
                if ((this.mIsWifiInterfaceConnectedField.Equals(value) != true))
                {
                    this.mIsWifiInterfaceConnectedField = value;
                    this.RaisePropertyChanged("mIsWifiInterfaceConnected");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string mWifiApSsid
        {
            get
            {
                return this.mWifiApSsidField;
            }
            set
            {
                if ((object.ReferenceEquals(this.mWifiApSsidField, value) != true))
                {
                    this.mWifiApSsidField = value;
                    this.RaisePropertyChanged("mWifiApSsid");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public bool mIsEnableWifiRequested
        {
            get
            {
                return this.mIsEnableWifiRequestedField;
            }
            set
            {
                if ((this.mIsEnableWifiRequestedField.Equals(value) != true))
                {
                    this.mIsEnableWifiRequestedField = value;
                    this.RaisePropertyChanged("mIsEnableWifiRequested");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public int mNeedToDisconnectInterface
        {
            get
            {
                return this.mNeedToDisconnectInterfaceField;
            }
            set
            {
                if ((this.mNeedToDisconnectInterfaceField.Equals(value) != true))
                {
                    this.mNeedToDisconnectInterfaceField = value;
                    this.RaisePropertyChanged("mNeedToDisconnectInterface");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public int mExpectedMccResult
        {
            get
            {
                return this.mExpectedMccResultField;
            }
            set
            {
                if ((this.mExpectedMccResultField.Equals(value) != true))
                {
                    this.mExpectedMccResultField = value;
                    this.RaisePropertyChanged("mExpectedMccResult");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public int[] mAvailableWifiInterfaceList
        {
            get
            {
                return this.mAvailableWifiInterfaceListField;
            }
            set
            {
                if ((object.ReferenceEquals(this.mAvailableWifiInterfaceListField, value) != true))
                {
                    this.mAvailableWifiInterfaceListField = value;
                    this.RaisePropertyChanged("mAvailableWifiInterfaceList");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
