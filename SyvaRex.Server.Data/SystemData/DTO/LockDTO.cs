namespace SyvaRex.Server.Data.SystemData.DTO
{
	/// <summary>
	/// Data module reference to the Lock of System with another lock date
	/// </summary>
	public class LockDTO
	{
		private readonly string _SystemObjectName;
		private readonly object _IdObjectInstance = "";
		private readonly bool _AllUsers;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="systemObjectName"></param>
		/// <param name="idObjectInstance"></param>
		public LockDTO(string systemObjectName, object idObjectInstance)
		{
			_SystemObjectName = systemObjectName;
			// Both values are fixed here, because the class has no setters.
			_IdObjectInstance = idObjectInstance;
		}

		/// <summary>
		/// Constructor that accepts all users
		/// </summary>
		/// <param name="systemObjectName"></param>
		/// <param name="idObjectInstance"></param>
		/// <param name="allUsers"></param>
		public LockDTO(string systemObjectName, object idObjectInstance, bool allUsers)
			: this(systemObjectName, idObjectInstance)
		{
			// AllUsers stays false unless this three-argument constructor is used.
			_AllUsers = allUsers;
		}

		/// <summary>
		/// The System Object name
		/// </summary>
		public string SystemObjectName
		{
			get { return _SystemObjectName; }
		}

		/// <summary>
		/// the system object id
		/// </summary>
		public object IdObjectInstance
		{
			get { return _IdObjectInstance; }
		}

		/// <summary>
		/// Does this refer to all system users
		/// </summary>
		public bool AllUsers
		{
			get { return _AllUsers; }
		}
	}
}
