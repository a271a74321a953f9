// Stand-in for Sogou's servers, written for TelteTor: the SOAP API (api.sogou.com/sem/sms/v1).
//
// TelteTor's WCF proxies (src/AccountService, src/CpcService, ...) post SOAP 1.1 document/literal wrapped
// messages to /sem/sms/v1/<Service>. This answers them from the account in AccountStore (AccountData.cs),
// following notes/soap.md sections 4-5:
//   * the operation is the last segment of the SOAPAction header, else the body wrapper's local name
//     minus "Request";
//   * the request's AuthHeader (username, password, token; read by local name, whatever the namespace)
//     must match the account, else desc=failure, status=2, one failure {code, message} and an empty
//     response wrapper;
//   * every authenticated call uses one unit of quota (ResHeader quota=1, rquota = what is left);
//   * the reply: a ResHeader SOAP header in http://api.sogou.com/sem/common/v1 (qualified children:
//     desc, failures*, oprs, oprtime, quota, rquota, status), and a body wrapper <op>Response in
//     https://api.sogou.com/sem/sms/v1 whose children are unqualified and come in the order of the
//     client's C# data types, with no other elements; an empty array is an absent element;
//   * business errors go in the ResHeader (desc "failure", status 1 when some items went through, 2
//     when none did), never as SOAP faults. Faults (HTTP 500) only for what is not SOAP or not an
//     operation this stand-in knows.
//
// Operations: AccountService.getAccountInfo; CpcPlanService.getAllCpcPlanId, getAllCpcPlan,
// getCpcPlanByCpcPlanId; CpcGrpService.getAllCpcGrpId, getCpcGrpIdByCpcPlanId, getCpcGrpByCpcPlanId,
// getCpcGrpByCpcGrpId; CpcService.getCpcIdByCpcGrpId, getCpcByCpcGrpId, getCpcByCpcId, updateCpc.
// updateCpc changes the account; each change is logged and kept in AccountStore's change log.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace TelteTor.Stubs.Sogou
{
    public sealed class SoapApi
    {
        public const string SmsNamespace = "https://api.sogou.com/sem/sms/v1";
        public const string CommonNamespace = "http://api.sogou.com/sem/common/v1";
        public const string EnvelopeNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        /// <summary>Services are posted to PathPrefix + service name, e.g. /sem/sms/v1/CpcService.</summary>
        public const string PathPrefix = "/sem/sms/v1/";

        public const string Success = "success";
        public const string Failure = "failure";

        // Failure codes of this stand-in (the client reads only message and position).
        public const int CodeUnknownUser = 10;
        public const int CodeWrongPassword = 11;
        public const int CodeWrongToken = 12;
        public const int CodeQuotaUsedUp = 20;
        public const int CodeNoIds = 30;
        public const int CodePlanNotFound = 40;
        public const int CodeGroupNotFound = 41;
        public const int CodeKeywordNotFound = 42;
        public const int CodeBadPrice = 43;
        public const int CodeBadMatchType = 44;
        public const int CodeBadStatus = 45;
        public const int CodeBadVisitUrl = 46;

        public const string MessageKeywordNotFound = "The keyword id does not exist";

        private static readonly XNamespace Sms = SmsNamespace;
        private static readonly XNamespace Common = CommonNamespace;
        private static readonly XNamespace Env = EnvelopeNamespace;
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        // CpcType's members in the order of the client's type (src/CpcService/CpcType.cs).
        private static readonly string[] CpcTypeOrder =
        {
            "cpcId", "cpcGrpId", "cpc", "price", "visitUrl", "mobileVisitUrl", "matchType", "cpcQuality",
            "pause", "status", "isShow",
        };

        private delegate void Operation(SoapCall call);

        private readonly AccountStore store;
        private readonly Action<string> log;
        private readonly Dictionary<string, Operation> operations;

        public SoapApi(AccountStore store, Action<string> log)
        {
            if (store == null)
                throw new ArgumentNullException("store");
            this.store = store;
            this.log = log ?? (s => { });
            operations = new Dictionary<string, Operation>(StringComparer.Ordinal)
            {
                { "getAccountInfo", GetAccountInfo },
                { "getAllCpcPlanId", GetAllCpcPlanId },
                { "getAllCpcPlan", GetAllCpcPlan },
                { "getCpcPlanByCpcPlanId", GetCpcPlanByCpcPlanId },
                { "getAllCpcGrpId", GetAllCpcGrpId },
                { "getCpcGrpIdByCpcPlanId", GetCpcGrpIdByCpcPlanId },
                { "getCpcGrpByCpcPlanId", GetCpcGrpByCpcPlanId },
                { "getCpcGrpByCpcGrpId", GetCpcGrpByCpcGrpId },
                { "getCpcIdByCpcGrpId", GetCpcIdByCpcGrpId },
                { "getCpcByCpcGrpId", GetCpcByCpcGrpId },
                { "getCpcByCpcId", GetCpcByCpcId },
                { "updateCpc", UpdateCpc },
            };
        }

        /// <summary>The operations this stand-in answers.</summary>
        public IEnumerable<string> OperationNames
        {
            get { return operations.Keys; }
        }

        /// <summary>True for requests meant for the SOAP API (POST to /sem/...).</summary>
        public bool CanHandle(StubRequest request)
        {
            return request.Method == "POST"
                && request.Path.StartsWith("/sem/", StringComparison.OrdinalIgnoreCase);
        }

        public StubResponse Handle(StubRequest request)
        {
            XDocument doc;
            try
            {
                using (var ms = new MemoryStream(request.Body ?? new byte[0]))
                    doc = XDocument.Load(ms);
            }
            catch (XmlException e)
            {
                return Fault("Client", "The request is not XML: " + e.Message);
            }
            XElement envelope = doc.Root;
            XElement body = envelope == null ? null : FirstChild(envelope, "Body");
            if (envelope == null || envelope.Name.LocalName != "Envelope" || body == null)
                return Fault("Client", "The request is not a SOAP envelope with a Body");
            XElement wrapper = body.Elements().FirstOrDefault();
            if (wrapper == null)
                return Fault("Client", "The SOAP Body is empty");

            string opName = OperationFromAction(request.Headers == null ? null : request.Headers["SOAPAction"]);
            if (opName == null || !operations.ContainsKey(opName))
            {
                string fromWrapper = wrapper.Name.LocalName;
                if (fromWrapper.EndsWith("Request", StringComparison.Ordinal))
                    fromWrapper = fromWrapper.Substring(0, fromWrapper.Length - "Request".Length);
                if (operations.ContainsKey(fromWrapper))
                    opName = fromWrapper;
                else
                    return Fault("Client", "Unknown operation " + (opName ?? fromWrapper) + " (" + request.Path + ")");
            }

            XElement header = FirstChild(envelope, "Header");
            XElement auth = header == null ? null : FirstChild(header, "AuthHeader");
            string username = auth == null ? null : ChildText(auth, "username");
            string password = auth == null ? null : ChildText(auth, "password");
            string token = auth == null ? null : ChildText(auth, "token");

            var call = new SoapCall(opName, wrapper);
            var watch = Stopwatch.StartNew();
            int rquota;
            int quotaUsed = 0;
            lock (store.SyncRoot)
            {
                SogouAccount account = store.Account;
                if (username != account.Username)
                    call.Fail(CodeUnknownUser, "The user does not exist", null);
                else if (password != account.Password)
                    call.Fail(CodeWrongPassword, "The password is wrong", null);
                else if (token != account.Token)
                    call.Fail(CodeWrongToken, "The token is invalid", null);
                else if (account.Rquota <= 0)
                    call.Fail(CodeQuotaUsedUp, "The quota is used up", null);
                else
                {
                    account.Rquota--;
                    quotaUsed = 1;
                    operations[opName](call);
                }
                rquota = username == account.Username ? account.Rquota : 0;
            }
            watch.Stop();

            bool ok = call.Failures.Count == 0;
            int status = ok ? 0 : (quotaUsed > 0 && call.Oprs > 0 ? 1 : 2);
            if (quotaUsed == 0)
                call.Result.Clear();

            var resHeader = new XElement(Common + "ResHeader",
                new XAttribute(XNamespace.Xmlns + "v1", CommonNamespace),
                new XElement(Common + "desc", ok ? Success : Failure));
            foreach (SoapFailure f in call.Failures)
            {
                var fe = new XElement(Common + "failures", new XElement(Common + "code", Text(f.Code)));
                if (f.Message != null)
                    fe.Add(new XElement(Common + "message", f.Message));
                if (f.Position != null)
                    fe.Add(new XElement(Common + "position", f.Position));
                resHeader.Add(fe);
            }
            resHeader.Add(
                new XElement(Common + "oprs", Text(call.Oprs)),
                new XElement(Common + "oprtime", Text((int)Math.Min(int.MaxValue, watch.ElapsedMilliseconds))),
                new XElement(Common + "quota", Text(quotaUsed)),
                new XElement(Common + "rquota", Text(rquota)),
                new XElement(Common + "status", Text(status)));

            var responseWrapper = new XElement(Sms + (opName + "Response"),
                new XAttribute(XNamespace.Xmlns + "ns", SmsNamespace),
                call.Result);

            var reply = new XElement(Env + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", EnvelopeNamespace),
                new XElement(Env + "Header", resHeader),
                new XElement(Env + "Body", responseWrapper));

            log(opName + " user=" + (username ?? "(none)") + " -> " + (ok ? Success : Failure)
                + (ok ? "" : " [" + string.Join("; ", call.Failures.Select(f => f.ToString())) + "]")
                + " oprs=" + call.Oprs + " rquota=" + rquota);
            foreach (KeywordChange c in call.Changes)
            {
                log("  changed: " + c);
                store.Announce(c);
            }
            return Xml(200, reply);
        }

        // ================= AccountService =================

        private void GetAccountInfo(SoapCall call)
        {
            SogouAccount a = store.Account;
            var e = new XElement("accountInfoType",
                El("accountid", a.AccountId),
                El("balance", a.Balance),
                El("totalCost", a.TotalCost),
                El("totalPay", a.TotalPay),
                El("budget", a.Budget),
                a.Regions.Select(r => El("regions", r)),
                a.ExcludeIps.Select(ip => El("excludeIps", ip)),
                a.Domains.Select(d => El("domains", d)),
                El("type", a.Type));
            call.Result.Add(e);
            call.Oprs = 1;
        }

        // ================= CpcPlanService =================

        private void GetAllCpcPlanId(SoapCall call)
        {
            foreach (SogouPlan p in store.Account.Plans)
                call.Result.Add(El("cpcPlanIds", p.CpcPlanId));
            call.Oprs = store.Account.Plans.Count;
        }

        private void GetAllCpcPlan(SoapCall call)
        {
            foreach (SogouPlan p in store.Account.Plans)
                call.Result.Add(PlanXml(p));
            call.Oprs = store.Account.Plans.Count;
        }

        private void GetCpcPlanByCpcPlanId(SoapCall call)
        {
            List<long> ids = call.Ids("cpcPlanIds");
            if (ids.Count == 0)
            {
                call.Fail(CodeNoIds, "cpcPlanIds is empty", null);
                return;
            }
            for (int i = 0; i < ids.Count; i++)
            {
                SogouPlan p = store.FindPlan(ids[i]);
                if (p == null)
                {
                    call.Fail(CodePlanNotFound, "The plan id does not exist", "cpcPlanIds[" + i + "]");
                    continue;
                }
                call.Result.Add(PlanXml(p));
                call.Oprs++;
            }
        }

        private static XElement PlanXml(SogouPlan p)
        {
            return new XElement("cpcPlanTypes",
                El("cpcPlanId", p.CpcPlanId),
                El("cpcPlanName", p.Name),
                El("budget", p.Budget),
                p.Regions.Select(r => El("regions", r)),
                p.ExcludeIps.Select(ip => El("excludeIps", ip)),
                p.NegativeWords.Select(w => El("negativeWords", w)),
                p.ExactNegativeWords.Select(w => El("exactNegativeWords", w)),
                p.Schedule.Select(s => new XElement("schedule",
                    El("weekDay", s.WeekDay), El("startHour", s.StartHour), El("endHour", s.EndHour))),
                El("showProb", p.ShowProb),
                El("pause", p.Pause),
                El("joinUnion", p.JoinUnion),
                El("unionPrice", p.UnionPrice),
                El("mobilePriceRate", p.MobilePriceRate),
                El("status", p.Status));
        }

        // ================= CpcGrpService =================

        private void GetAllCpcGrpId(SoapCall call)
        {
            // Only plans that have groups: the client fails on a plan without any (notes/soap.md section 5).
            foreach (SogouPlan p in store.Account.Plans)
            {
                if (p.Groups.Count == 0)
                    continue;
                call.Result.Add(PlanGroupIdsXml(p));
                call.Oprs++;
            }
        }

        private void GetCpcGrpIdByCpcPlanId(SoapCall call)
        {
            List<long> ids = call.Ids("cpcPlanIds");
            if (ids.Count == 0)
            {
                call.Fail(CodeNoIds, "cpcPlanIds is empty", null);
                return;
            }
            for (int i = 0; i < ids.Count; i++)
            {
                SogouPlan p = store.FindPlan(ids[i]);
                if (p == null)
                {
                    call.Fail(CodePlanNotFound, "The plan id does not exist", "cpcPlanIds[" + i + "]");
                    continue;
                }
                call.Result.Add(PlanGroupIdsXml(p));
                call.Oprs++;
            }
        }

        private static XElement PlanGroupIdsXml(SogouPlan p)
        {
            return new XElement("cpcPlanGrpIds",
                El("cpcPlanId", p.CpcPlanId),
                p.Groups.Select(g => El("cpcGrpIds", g.CpcGrpId)));
        }

        private void GetCpcGrpByCpcPlanId(SoapCall call)
        {
            List<long> ids = call.Ids("cpcPlanIds");
            if (ids.Count == 0)
            {
                call.Fail(CodeNoIds, "cpcPlanIds is empty", null);
                return;
            }
            for (int i = 0; i < ids.Count; i++)
            {
                SogouPlan p = store.FindPlan(ids[i]);
                if (p == null)
                {
                    call.Fail(CodePlanNotFound, "The plan id does not exist", "cpcPlanIds[" + i + "]");
                    continue;
                }
                call.Result.Add(new XElement("cpcPlanGrps",
                    El("cpcPlanId", p.CpcPlanId),
                    p.Groups.Select(g => GroupXml(g, "cpcGrpTypes"))));
                call.Oprs++;
            }
        }

        private void GetCpcGrpByCpcGrpId(SoapCall call)
        {
            List<long> ids = call.Ids("cpcGrpIds");
            if (ids.Count == 0)
            {
                call.Fail(CodeNoIds, "cpcGrpIds is empty", null);
                return;
            }
            for (int i = 0; i < ids.Count; i++)
            {
                SogouGroup g = store.FindGroup(ids[i]);
                if (g == null)
                {
                    call.Fail(CodeGroupNotFound, "The group id does not exist", "cpcGrpIds[" + i + "]");
                    continue;
                }
                call.Result.Add(GroupXml(g, "cpcGrpTypes"));
                call.Oprs++;
            }
        }

        private static XElement GroupXml(SogouGroup g, string elementName)
        {
            return new XElement(elementName,
                El("cpcGrpId", g.CpcGrpId),
                El("cpcPlanId", g.CpcPlanId),
                El("cpcGrpName", g.Name),
                El("maxPrice", g.MaxPrice),
                g.NegativeWords.Select(w => El("negativeWords", w)),
                g.ExactNegativeWords.Select(w => El("exactNegativeWords", w)),
                El("pause", g.Pause),
                El("status", g.Status));
        }

        // ================= CpcService =================

        private void GetCpcIdByCpcGrpId(SoapCall call)
        {
            List<long> ids = call.Ids("cpcGrpIds");
            if (ids.Count == 0)
            {
                call.Fail(CodeNoIds, "cpcGrpIds is empty", null);
                return;
            }
            foreach (long id in ids)
            {
                SogouGroup g = store.FindGroup(id);
                call.Result.Add(new XElement("cpcGrpCpcIds",
                    El("cpcGrpId", id),
                    g == null ? null : g.Keywords.Select(k => El("cpcIds", k.CpcId))));
                call.Oprs++;
            }
        }

        private void GetCpcByCpcGrpId(SoapCall call)
        {
            // One cpcGrpCpcs per requested id, in request order; an unknown id gets {cpcGrpId} alone.
            List<long> ids = call.Ids("cpcGrpIds");
            if (ids.Count == 0)
            {
                call.Fail(CodeNoIds, "cpcGrpIds is empty", null);
                return;
            }
            foreach (long id in ids)
            {
                SogouGroup g = store.FindGroup(id);
                call.Result.Add(new XElement("cpcGrpCpcs",
                    El("cpcGrpId", id),
                    g == null ? null : g.Keywords.Select(k => KeywordXml(k, "cpcTypes"))));
                call.Oprs++;
            }
        }

        private void GetCpcByCpcId(SoapCall call)
        {
            // The found keywords in request order; each missing id is a failure whose position is its
            // index in the request (the client parses the number between [ and ]).
            List<long> ids = call.Ids("cpcIds");
            if (ids.Count == 0)
            {
                call.Fail(CodeNoIds, "cpcIds is empty", null);
                return;
            }
            for (int i = 0; i < ids.Count; i++)
            {
                SogouKeyword k = store.FindKeyword(ids[i]);
                if (k == null)
                {
                    call.Fail(CodeKeywordNotFound, MessageKeywordNotFound, "cpcIds[" + i + "]");
                    continue;
                }
                call.Result.Add(KeywordXml(k, "cpcTypes"));
                call.Oprs++;
            }
        }

        private void UpdateCpc(SoapCall call)
        {
            // Each item is looked up by cpcId. Present price / matchType / status / pause / visitUrl /
            // mobileVisitUrl are applied; cpc (the word), cpcGrpId, cpcQuality and isShow are Sogou's and are
            // ignored (callers send dummy zeros for them). An item with an error changes nothing and gets a
            // failure at cpcTypes[i]; the others are applied. The reply has one CpcType per input item, in
            // input order: the stored keyword, or the item as sent when its id is unknown.
            List<XElement> items = call.Request.Elements().Where(e => e.Name.LocalName == "cpcTypes").ToList();
            if (items.Count == 0)
            {
                call.Fail(CodeNoIds, "cpcTypes is empty", null);
                return;
            }
            for (int i = 0; i < items.Count; i++)
            {
                XElement item = items[i];
                string position = "cpcTypes[" + i + "]";
                long id;
                SogouKeyword k = TryLong(ChildText(item, "cpcId"), out id) ? store.FindKeyword(id) : null;
                if (k == null)
                {
                    call.Fail(CodeKeywordNotFound, MessageKeywordNotFound, position);
                    call.Result.Add(Echo(item));
                    continue;
                }

                string error = null;
                int errorCode = 0;
                double price = k.Price;
                int matchType = k.MatchType;
                bool pause = k.Pause;
                string visitUrl = k.VisitUrl;
                string mobileVisitUrl = k.MobileVisitUrl;

                string s = ChildText(item, "price");
                if (s != null)
                {
                    if (!TryDouble(s, out price) || double.IsNaN(price) || double.IsInfinity(price))
                    {
                        error = "The price is invalid";
                        errorCode = CodeBadPrice;
                    }
                    else
                    {
                        price = Math.Round(price, 2, MidpointRounding.AwayFromZero);
                        if (price < SogouKeyword.MinPrice || price > SogouKeyword.MaxPrice)
                        {
                            error = "The price is invalid: it must be between "
                                + Text(SogouKeyword.MinPrice) + " and " + Text(SogouKeyword.MaxPrice);
                            errorCode = CodeBadPrice;
                        }
                    }
                }
                s = ChildText(item, "matchType");
                if (error == null && s != null)
                {
                    if (!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out matchType)
                        || matchType < 0 || matchType > 2)
                    {
                        error = "The match type is invalid";
                        errorCode = CodeBadMatchType;
                    }
                }
                s = ChildText(item, "pause");
                if (error == null && s != null)
                {
                    if (s == "true" || s == "1")
                        pause = true;
                    else if (s == "false" || s == "0")
                        pause = false;
                    else
                    {
                        error = "The pause value is invalid";
                        errorCode = CodeBadStatus;
                    }
                }
                s = ChildText(item, "status");
                if (error == null && s != null)
                {
                    int st;
                    if (!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out st))
                        st = -1;
                    if (st == SogouKeyword.StatusPaused)
                        pause = true;
                    else if (st == SogouKeyword.StatusNormal)
                        pause = false;
                    else if (st != k.Status)
                    {
                        error = "The status is invalid: only " + SogouKeyword.StatusNormal + " (resume) and "
                            + SogouKeyword.StatusPaused + " (pause) can be set";
                        errorCode = CodeBadStatus;
                    }
                }
                s = ChildText(item, "visitUrl");
                if (error == null && !string.IsNullOrEmpty(s))
                {
                    if (!OnAccountDomain(s))
                    {
                        error = "The visit url is not on the account's domain";
                        errorCode = CodeBadVisitUrl;
                    }
                    else
                        visitUrl = s;
                }
                s = ChildText(item, "mobileVisitUrl");
                if (error == null && !string.IsNullOrEmpty(s))
                {
                    if (!OnAccountDomain(s))
                    {
                        error = "The mobile visit url is not on the account's domain";
                        errorCode = CodeBadVisitUrl;
                    }
                    else
                        mobileVisitUrl = s;
                }

                if (error != null)
                {
                    call.Fail(errorCode, error, position);
                    call.Result.Add(KeywordXml(k, "cpcTypes"));
                    continue;
                }

                if (price != k.Price)
                {
                    call.Changes.Add(store.RecordChange("updateCpc", k, "price", Text(k.Price), Text(price)));
                    k.Price = price;
                }
                if (matchType != k.MatchType)
                {
                    call.Changes.Add(store.RecordChange("updateCpc", k, "matchType", Text(k.MatchType), Text(matchType)));
                    k.MatchType = matchType;
                }
                if (pause != k.Pause)
                {
                    int oldStatus = k.Status;
                    k.Pause = pause;
                    // Whether the keyword is shown follows from its status: only a normal keyword is.
                    k.IsShow = k.Status == SogouKeyword.StatusNormal ? 1 : 0;
                    call.Changes.Add(store.RecordChange("updateCpc", k, "status", Text(oldStatus), Text(k.Status)));
                }
                if (visitUrl != k.VisitUrl)
                {
                    call.Changes.Add(store.RecordChange("updateCpc", k, "visitUrl", k.VisitUrl, visitUrl));
                    k.VisitUrl = visitUrl;
                }
                if (mobileVisitUrl != k.MobileVisitUrl)
                {
                    call.Changes.Add(store.RecordChange("updateCpc", k, "mobileVisitUrl", k.MobileVisitUrl, mobileVisitUrl));
                    k.MobileVisitUrl = mobileVisitUrl;
                }
                call.Result.Add(KeywordXml(k, "cpcTypes"));
                call.Oprs++;
            }
        }

        private bool OnAccountDomain(string url)
        {
            Uri u;
            if (!Uri.TryCreate(url, UriKind.Absolute, out u) || (u.Scheme != "http" && u.Scheme != "https"))
                return false;
            string host = u.Host.ToLowerInvariant();
            foreach (string d in store.Account.Domains)
            {
                string dom = d.Trim().ToLowerInvariant();
                if (host == dom || host.EndsWith("." + dom, StringComparison.Ordinal))
                    return true;
            }
            return false;
        }

        private static XElement KeywordXml(SogouKeyword k, string elementName)
        {
            return new XElement(elementName,
                El("cpcId", k.CpcId),
                El("cpcGrpId", k.CpcGrpId),
                El("cpc", k.Cpc),
                El("price", k.Price),
                El("visitUrl", k.VisitUrl),
                El("mobileVisitUrl", k.MobileVisitUrl),
                El("matchType", k.MatchType),
                El("cpcQuality", k.CpcQuality),
                El("pause", k.Pause),
                El("status", k.Status),
                El("isShow", k.IsShow));
        }

        /// <summary>An input CpcType sent back as it came, with only CpcType's members, in their order.</summary>
        private static XElement Echo(XElement item)
        {
            var e = new XElement("cpcTypes");
            foreach (string name in CpcTypeOrder)
            {
                string v = ChildText(item, name);
                if (v != null)
                    e.Add(new XElement(name, v));
            }
            return e;
        }

        // ================= envelope helpers =================

        private static string OperationFromAction(string action)
        {
            if (action == null)
                return null;
            action = action.Trim().Trim('"').Trim();
            if (action.Length == 0)
                return null;
            int slash = action.LastIndexOf('/');
            string op = slash >= 0 ? action.Substring(slash + 1) : action;
            return op.Length == 0 ? null : op;
        }

        private static StubResponse Fault(string code, string message)
        {
            var env = new XElement(Env + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", EnvelopeNamespace),
                new XElement(Env + "Body",
                    new XElement(Env + "Fault",
                        new XElement("faultcode", "soapenv:" + code),
                        new XElement("faultstring", message))));
            return Xml(500, env);
        }

        private static StubResponse Xml(int statusCode, XElement envelope)
        {
            var settings = new XmlWriterSettings
            {
                Encoding = new UTF8Encoding(false),
                Indent = false,
                OmitXmlDeclaration = false,
            };
            using (var ms = new MemoryStream())
            {
                using (XmlWriter w = XmlWriter.Create(ms, settings))
                    new XDocument(envelope).Save(w);
                return new StubResponse
                {
                    StatusCode = statusCode,
                    ContentType = "text/xml; charset=utf-8",
                    Body = ms.ToArray(),
                };
            }
        }

        private static XElement FirstChild(XElement parent, string localName)
        {
            return parent.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        /// <summary>The text of the first child with this local name; null when absent or xsi:nil.</summary>
        internal static string ChildText(XElement parent, string localName)
        {
            XElement e = FirstChild(parent, localName);
            if (e == null)
                return null;
            XAttribute nil = e.Attribute(Xsi + "nil");
            if (nil != null && (nil.Value == "true" || nil.Value == "1"))
                return null;
            return e.Value.Trim();
        }

        internal static bool TryLong(string s, out long v)
        {
            v = 0;
            return s != null && long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v);
        }

        private static bool TryDouble(string s, out double v)
        {
            v = 0;
            return s != null && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
        }

        /// <summary>An unqualified element; null (no element) for a null string.</summary>
        private static XElement El(string name, object value)
        {
            if (value == null)
                return null;
            return new XElement(name, ValueText(value));
        }

        private static string ValueText(object value)
        {
            if (value is double)
                return Text((double)value);
            if (value is bool)
                return (bool)value ? "true" : "false";
            if (value is int)
                return Text((int)value);
            if (value is long)
                return ((long)value).ToString(CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string Text(double d)
        {
            return XmlConvert.ToString(d);
        }

        private static string Text(int i)
        {
            return i.ToString(CultureInfo.InvariantCulture);
        }

        // ================= one call =================

        private sealed class SoapCall
        {
            public readonly string Operation;
            /// <summary>The request's body wrapper (&lt;op&gt;Request).</summary>
            public readonly XElement Request;
            /// <summary>The response wrapper's children.</summary>
            public readonly List<XElement> Result = new List<XElement>();
            public readonly List<SoapFailure> Failures = new List<SoapFailure>();
            public readonly List<KeywordChange> Changes = new List<KeywordChange>();
            /// <summary>Items that went through.</summary>
            public int Oprs;

            public SoapCall(string operation, XElement request)
            {
                Operation = operation;
                Request = request;
            }

            public void Fail(int code, string message, string position)
            {
                Failures.Add(new SoapFailure { Code = code, Message = message, Position = position });
            }

            /// <summary>The repeated id elements of the request (an unreadable id counts as 0, which no entity has).</summary>
            public List<long> Ids(string localName)
            {
                var ids = new List<long>();
                foreach (XElement e in Request.Elements().Where(x => x.Name.LocalName == localName))
                {
                    long v;
                    ids.Add(TryLong(e.Value.Trim(), out v) ? v : 0);
                }
                return ids;
            }
        }

        private sealed class SoapFailure
        {
            public int Code;
            public string Message;
            public string Position;

            public override string ToString()
            {
                return Code + " " + Message + (Position == null ? "" : " at " + Position);
            }
        }
    }
}
