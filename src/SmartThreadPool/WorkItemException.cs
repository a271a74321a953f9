using System;

namespace SmartThreadPool
{
    #region Work item exceptions

	/// <summary>
	/// Represents the exception that is thrown when a work item was canceled.
	/// </summary>
	[Serializable]
	public sealed class WorkItemCancelException : ApplicationException
	{
		/// <summary>
		/// Initializes a new instance of the SmartThreadPool.WorkItemCancelException class.
		/// </summary>
		public WorkItemCancelException()
			: base() {}

		/// <summary>
		/// Initializes a new instance of the SmartThreadPool.WorkItemCancelException class.
		/// </summary>
		/// <param name="message">Error description</param>
		public WorkItemCancelException(string message)
            : base(message) { }

		/// <summary>
		/// Initializes a new instance of the SmartThreadPool.WorkItemCancelException class.
		/// </summary>
		/// <param name="message">Error description</param>
		/// <param name="e">Inner exception</param>
		public WorkItemCancelException(string message, System.Exception e)
            : base(message, e) { }

		/// <summary>
		/// Initializes a new instance of the SmartThreadPool.WorkItemCancelException class.
		/// </summary>
		/// <param name="si">Serialization info</param>
		/// <param name="sc">Streaming context</param>
		public WorkItemCancelException(
            System.Runtime.Serialization.SerializationInfo si, 
            System.Runtime.Serialization.StreamingContext sc)
			: base(si, sc) {}
	}


	/// <summary>
	/// Represents the exception that is thrown when a work item exceeded its timeout.
	/// </summary>
	[Serializable]
	public sealed class WorkItemTimeoutException : ApplicationException
	{
		/// <summary>
		/// Initializes a new instance of the SmartThreadPool.WorkItemTimeoutException class.
		/// </summary>
		public WorkItemTimeoutException()
			: base() {}

		/// <summary>
		/// Initializes a new instance of the SmartThreadPool.WorkItemTimeoutException class.
		/// </summary>
		/// <param name="message">Error description</param>
		public WorkItemTimeoutException(string message)
            : base(message) { }

		/// <summary>
		/// Initializes a new instance of the SmartThreadPool.WorkItemTimeoutException class.
		/// </summary>
		/// <param name="message">Error description</param>
		/// <param name="e">Inner exception</param>
		public WorkItemTimeoutException(string message, System.Exception e)
            : base(message, e) { }

		/// <summary>
		/// Initializes a new instance of the SmartThreadPool.WorkItemTimeoutException class.
		/// </summary>
		/// <param name="si">Serialization info</param>
		/// <param name="sc">Streaming context</param>
		public WorkItemTimeoutException(
            System.Runtime.Serialization.SerializationInfo si, 
            System.Runtime.Serialization.StreamingContext sc)
			: base(si, sc) {}
	}


	/// <summary>
	/// Represents the exception that is thrown when a caller try to get the result of 
	/// a cancel work item.
	/// </summary>
	[Serializable]
	public sealed class WorkItemResultException : ApplicationException
	{
		/// <summary>
		/// Initializes a new instance of the SmartThreadPool.WorkItemResultException class.
		/// </summary>
		public WorkItemResultException()
			: base() {}

		/// <summary>
		/// Initializes a new instance of the SmartThreadPool.WorkItemResultException class.
		/// </summary>
		/// <param name="message">Error description</param>
		public WorkItemResultException(string message)
            : base(message) { }

		/// <summary>
		/// Initializes a new instance of the SmartThreadPool.WorkItemResultException class.
		/// </summary>
		/// <param name="message">Error description</param>
		/// <param name="e">Inner exception</param>
		public WorkItemResultException(string message, System.Exception e)
            : base(message, e) { }

		/// <summary>
		/// Initializes a new instance of the SmartThreadPool.WorkItemResultException class.
		/// </summary>
		/// <param name="si">Serialization info</param>
		/// <param name="sc">Streaming context</param>
		public WorkItemResultException(
            System.Runtime.Serialization.SerializationInfo si, 
            System.Runtime.Serialization.StreamingContext sc)
			: base(si, sc) {}
	}
#endregion
}
