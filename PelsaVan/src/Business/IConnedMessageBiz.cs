using System.Collections.Generic;
using PelsaVan.OrgData;
using System.Data;

namespace PelsaVan.Business
{
    /// <summary>
    /// Canned messages can be handled as entities or as a DataTable.
    /// </summary>
    public interface IConnedMessageBiz : IBizBase
    {
        /// <summary>
        ///  add a new Canned Message
        /// </summary>
		/// <param name="connedMessage">It is a ConnedMessage instance</param>
        /// <param name="errMsg">If fail, record the error info</param>
        /// <returns>Boolean.</returns>
        bool AddNewConnedMessage(ConnedMessage connedMessage, ref string errMsg);

        /// <summary>
        /// Update a exist Canned Message
        /// </summary>
        /// <param name="connedMessage">It is a ConnedMessage instance</param>
        /// <param name="errMsg">If fail, record the error info</param>
        /// <returns>Boolean.</returns>
        bool UpdateConnedMessage(ConnedMessage connedMessage, ref string errMsg);

        /// <summary>
        /// Get default Canned Message
        /// </summary>
		/// <returns>ConnedMessage.</returns>
        ConnedMessage GetDefaultConnedMessage();

        /// <summary>
        /// Get all Canned Message
        /// </summary>
        /// <returns>List of ConnedMessage.</returns>
        List<ConnedMessage> GetAllConnedMessage();

        /// <summary>
        /// Returns a table rather than entities, for grid editing; SaveCannedMessage writes that
        /// table back.
        /// </summary>
        DataTable GetAllCannedMessage();

        /// <summary>
        /// delete a Canned Message
        /// </summary>
        /// <param name="connedMessageID">Canned Message ID</param>
        /// <param name="errMsg">If fail, record the error info</param>
        /// <returns>Boolean.</returns>
        bool DeleteConnedMessage(string connedMessageID, ref string errMsg);

        /// <summary>
        /// Takes the whole edited table and reports success only as a bool, with no error text.
        /// </summary>
        bool SaveCannedMessage(DataTable dtCannedMessage );

        TextMessage GetTextMessage();

        bool SaveTextMessage(TextMessage textMessage);

        VoiceMemoSetting GetVoiceMemoSetting();
    }
}
