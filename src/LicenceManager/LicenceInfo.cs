namespace LicenceManager
{
    #region "Using Directives"
    using System;
    using System.Management;
    #endregion

    /// <summary>
    /// ToString produces the plaintext that LicenceKeyManager encrypts and later splits back on
    /// commas. The field order and date formats here must stay in step with that parser.
    /// </summary>
    public class LicenceInfo
    {
        #region "Getters & Setters"

        /// <summary>
        /// LicenceType
        /// </summary>
        public LicenceType LicenceType { get; set; }

        /// <summary>
        /// Machine Board Id for the Licence
        /// </summary>
        public string MachineId { get; set; }

        /// <summary>
        /// Name attached to the License
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Last Used Date - Helps to track back dated date
        /// </summary>
        public DateTime LastUsedDate { get; set; }

        /// <summary>
        /// License Valid Start Date
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Licence Valid End Date
        /// </summary>
        public DateTime EndDate { get; set; }

        #endregion

        #region "Constructor(s)"

        public LicenceInfo()
        {
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Method to get the Board Id
        /// </summary>
        /// <returns>boardId String</returns>
        public static string GetBoardId()
        {
            //Declaration and Initialization
            string boardId = "";
            System.Management.SelectQuery query = new System.Management.SelectQuery("Win32_BaseBoard");
            System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query);

            //Enumarate foreach adding the values to the bytes of board Id
            foreach (System.Management.ManagementObject mo in searcher.Get())
            {
                // If several boards are returned, the last serial wins. If none are returned, the
                // empty string is returned.
                boardId = mo["SerialNumber"].ToString();
            }
            return boardId;
        }

        /// <summary>
        /// Method to Convert
        /// </summary>
        /// <returns>Licence Info String</returns>
        public override string ToString()
        {
            // Six fields: type, machine id, name, start and end as dd-MM-yyyy, and last used as
            // dd-MM-yyyy HH:mm:ss. A comma inside Name shifts every later field and breaks
            // parsing.
            string licenceInfo = this.LicenceType + "," + MachineId + "," + Name;
            licenceInfo = licenceInfo + "," + StartDate.ToString("dd-MM-yyyy");
            licenceInfo = licenceInfo + "," + EndDate.ToString("dd-MM-yyyy");
            licenceInfo = licenceInfo + "," + LastUsedDate.ToString("dd-MM-yyyy HH:mm:ss");
            return licenceInfo;

        }
        #endregion
    }
}
