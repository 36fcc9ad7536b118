/*
 * Data classes for one company entry of the login information, including its logo list; requests
 * pick one entry by matching bizSeq, compSeq and deptSeq.
 */
using System.Collections.Generic;
namespace CysaRex.Service.ResponseService
{
    public class Company
    {
        public string compSeq { get; set; }
        public string compName { get; set; }
        public string bizSeq { get; set; }
        public string bizName { get; set; }
        public string deptSeq { get; set; }
        public string deptName { get; set; }
        public string emailAddr { get; set; }
        public string emailDomain { get; set; }
        public List<LogoData> logoData { get; set; }
    }
    public class LogoData
    {
        public string imgType { get; set; }
        public string dispMode { get; set; }
        public string dispType { get; set; }
        public string fileId { get; set; }
        /// <summary>
        /// fileSn has no setter, so it always returns "0".
        /// </summary>
        private string m_fileSn = "0";
        public string fileSn
        {
            get { return m_fileSn; }
        }
    }
}
