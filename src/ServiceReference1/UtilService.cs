namespace OutlookAddIn3.ServiceReference1 {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// DealStatus
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DealStatus", Namespace="http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum DealStatus : int {
        
        /// <summary>
        /// Open
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Open = 1,
        
        /// <summary>
        /// Dropped
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Dropped = 2,
        
        /// <summary>
        /// Lost
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Lost = 3,
        
        /// <summary>
        /// Won
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Won = 4,
    }
    
    /// <summary>
    /// EntityStatus
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="EntityStatus", Namespace="http://schemas.datacontract.org/2004/07/OutLookContactServices")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum EntityStatus : int {
        
        /// <summary>
        /// Active
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 1,
        
        /// <summary>
        /// Deleted
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Deleted = 0,
        
        /// <summary>
        /// InActive
        /// </summary>
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        InActive = 2,
    }
}
