/*
 * Serializable data holders for a plan-configuration payload: a flag, a message list, a list of
 * plan records and an ajaxpc list, each exposed through a plain get/set property over a private
 * field.
 */
using System;
using System.Collections.Generic;

namespace TelteTor.Entity
{
    [Serializable]
    public class JsonPlanConfig
    {
        private string _flag;
        public string flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        private List<MsgInfo> _msg;
        public List<MsgInfo> msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private List<PlanConfigDataInfo> _data;
        public List<PlanConfigDataInfo> data
        {
            get { return _data; }
            set { _data = value; }
        }
        private List<Ajaxpc> _ajaxpc;
        public List<Ajaxpc> ajaxpc
        {
            get { return _ajaxpc; }
            set { _ajaxpc = value; }
        }
    }
    [Serializable]
    public class PlanConfigDataInfo
    {
        /// <summary>
        /// Every field of a plan record is typed object, so it stores whatever runtime type the
        /// caller or a deserializer assigns, and readers must convert it before use.
        /// </summary>
        private object _accountId;
        public object accountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }
        private object _cpcPlanId;
        public object cpcPlanId
        {
            get { return _cpcPlanId; }
            set { _cpcPlanId = value; }
        }
        private object _planName;
        public object planName
        {
            get { return _planName; }
            set { _planName = value; }
        }
        private object _mobilePriceRate;
        public object mobilePriceRate
        {
            get { return _mobilePriceRate; }
            set { _mobilePriceRate = value; }
        }
        private object _status;
        public object status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
