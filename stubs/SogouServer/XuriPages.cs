// Stand-in for Sogou's servers, written for TelteTor: the xuri.p4p.sogou.com pages the program reads and
// posts to once logged in on the web (notes/business.md section 5), all behind the xuri_sid session:
//   * /manage/getcountofplan|getcountofgroup|getcountofkey.action[?planid=]: {"flag":"0","msg":[],"data":[N]};
//   * /manage/showplanlist.action?pageSize=&pageNo=: plans (cpcPlanId, planName, budget, status 正常/暂停,
//     click, showspend ...); /manage/showplanconfiglist.action?planSearchInfo=: cpcPlanId, planName,
//     mobilePriceRate, accountId, status;
//   * /manage/showgrouplist.action?pageSize=&pageNo=[&planid=]: groups, every row with the same keys
//     (cpcPlanId, groupName, cpcgrpid, status 正常/暂停/计划暂停, groupprice, planName);
//   * /manage/showkeylist.action?pageSize=&pageNo=[&planid=][&keySearchInfo=&keyStatus=&keyMatchType=]:
//     keywords with the members of src/Entity/JsonKeyword.cs DataInfo (cpcid, cpcgrpid, key, keyurl,
//     showprice, matchType, showstatus 正常/暂停/搜索无效 ..., isonline, qualityDegree ...). keySearchInfo
//     finds words that contain it (keyMatchType=0: equal to it); keyStatus -1 or absent: any status.
//     Statistics (clicks, spend) are zero: the data file has none;
//   * POST /manage/modikeyprice.action (cpcDto.maxPrice), modikeyispause.action (cpcDto.ispause 1/0) and
//     modikeymatch.action (cpcDto.matchType 0/1/2), each for the keyIdArr ids (form body or query): they
//     change the account like updateCpc does (logged, in AccountStore's change log) and answer
//     {"flag":"0",...,"isNeedCode":false}; a bad value or id changes nothing and answers flag "1" with a msg;
//   * /tool/adlive/previewPage.action and previewMobilePage.action?adKey=: the PC and mobile result pages
//     of ResultPages.cs for the word.
// Lists come back in data-file order; a page past the end has empty data. Any xuri page without a session
// answers the login page; other pages with a session are not found (404).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;

namespace TelteTor.Stubs.Sogou
{
    public sealed class XuriPages
    {
        private readonly AccountStore store;
        private readonly WebLogin login;
        private readonly ResultPages results;
        private readonly Action<string> log;

        public XuriPages(AccountStore store, WebLogin login, ResultPages results, Action<string> log)
        {
            this.store = store;
            this.login = login;
            this.results = results;
            this.log = log ?? (s => { });
        }

        public StubResponse Handle(StubRequest request)
        {
            string path = request.Path.ToLowerInvariant();
            if (login.SessionUser(request) == null)
                return login.LoginPage(request, WebLogin.DefaultService, null, null);
            NameValueCollection f = SogouWeb.Fields(request);
            switch (path)
            {
                case "/manage/getcountofplan.action":
                    return Count(() => Plans(f).Count());
                case "/manage/showplanlist.action":
                    return List(f, "showplanlist", Plans(f).Select(PlanRow));
                case "/manage/showplanconfiglist.action":
                    return List(f, "showplanconfiglist", Plans(f).Select(PlanConfigRow));
                case "/manage/getcountofgroup.action":
                    return Count(() => Groups(f).Count());
                case "/manage/showgrouplist.action":
                    return List(f, "showgrouplist", Groups(f).Select(GroupRow));
                case "/manage/getcountofkey.action":
                    return Count(() => Keywords(f).Count());
                case "/manage/showkeylist.action":
                    return List(f, "showkeylist", Keywords(f).Select(KeywordRow));
                case "/manage/modikeyprice.action":
                    return Modify(f, "modikeyprice");
                case "/manage/modikeyispause.action":
                    return Modify(f, "modikeyispause");
                case "/manage/modikeymatch.action":
                    return Modify(f, "modikeymatch");
                case "/tool/adlive/previewpage.action":
                    return SogouWeb.Html(200, results.PcPage(f["adKey"] ?? "", "推广实况 - " + f["adKey"]));
                case "/tool/adlive/previewmobilepage.action":
                    return SogouWeb.Html(200, results.MobilePage(f["adKey"] ?? "", "推广实况 - " + f["adKey"]));
                default:
                    return null;
            }
        }

        // ================= lists =================

        private StubResponse Count(Func<int> count)
        {
            int n;
            lock (store.SyncRoot)
                n = count();
            return SogouWeb.JsonReply(SogouWeb.Json(SogouWeb.Obj("flag", "0", "msg", new object[0], "data", new[] { n })));
        }

        /// <summary>One page of rows (pageSize default 20, pageNo from 1) with its ajaxpc paging entry.</summary>
        private StubResponse List(NameValueCollection f, string method, IEnumerable<OrderedDictionary> rows)
        {
            List<OrderedDictionary> all;
            lock (store.SyncRoot)
                all = rows.ToList();
            int size = Math.Max(1, Int(f["pageSize"], 20));
            int page = Math.Max(1, Int(f["pageNo"], 1));
            List<OrderedDictionary> data = all.Skip((page - 1) * size).Take(size).ToList();
            var ajaxpc = SogouWeb.Obj("method", method, "pageNo", page, "pageSize", size, "recordCount", all.Count,
                "url", "/manage/" + method + ".action", "param", new object[0]);
            return SogouWeb.JsonReply(SogouWeb.Json(SogouWeb.Obj("flag", "0", "msg", new object[0], "data", data, "ajaxpc", new[] { ajaxpc })));
        }

        private IEnumerable<SogouPlan> Plans(NameValueCollection f)
        {
            string search = f["planSearchInfo"];
            bool exact = f["planMatchType"] == "0";
            int status = Int(f["planStatus"], -1);
            return store.Account.Plans.Where(p =>
                (string.IsNullOrEmpty(search) || (exact ? p.Name == search : p.Name.Contains(search)))
                && (status == -1 || p.Status == status));
        }

        private IEnumerable<SogouGroup> Groups(NameValueCollection f)
        {
            long planId = Lng(f["planid"]);
            string search = f["groupSearchInfo"];
            int status = Int(f["groupStatus"], -1);
            return store.Account.Plans.Where(p => planId == 0 || p.CpcPlanId == planId).SelectMany(p => p.Groups)
                .Where(g => (string.IsNullOrEmpty(search) || g.Name.Contains(search)) && (status == -1 || GroupStatus(g) == status));
        }

        private IEnumerable<SogouKeyword> Keywords(NameValueCollection f)
        {
            long planId = Lng(f["planid"]);
            long groupId = Lng(f["grpid"] ?? f["cpcgrpid"]);
            string search = f["keySearchInfo"];
            bool exact = f["keyMatchType"] == "0";
            int status = Int(f["keyStatus"], -1);
            return store.Account.Plans.Where(p => planId == 0 || p.CpcPlanId == planId).SelectMany(p => p.Groups)
                .Where(g => groupId == 0 || g.CpcGrpId == groupId).SelectMany(g => g.Keywords)
                .Where(k => (string.IsNullOrEmpty(search) || (exact ? k.Cpc == search.Trim() : k.Cpc.Contains(search.Trim())))
                    && (status == -1 || k.Status == status));
        }

        private OrderedDictionary PlanRow(SogouPlan p)
        {
            return SogouWeb.Obj(
                "accountId", store.Account.AccountId,
                "cpcPlanId", p.CpcPlanId,
                "planName", p.Name,
                "budget", p.Budget,
                "showbudget", p.Budget > 0 ? SogouWeb.Money(p.Budget) : "不限",
                "status", p.Pause ? "暂停" : "正常",
                "isPause", p.Pause ? 1 : 0,
                "mobilePriceRate", p.MobilePriceRate,
                "isunionshow", p.JoinUnion ? 1 : 0,
                "showisunionshow", p.JoinUnion ? "是" : "否",
                "region", string.Join(",", p.Regions.Select(r => r.ToString(CultureInfo.InvariantCulture))),
                "click", 0, "pv", 0, "trans", 0, "spend", 0.0,
                "showclick", "0", "showpv", "0", "showctr", "0.00%", "showavgprice", "0.00", "showspend", "0.00", "showtrans", "0");
        }

        private OrderedDictionary PlanConfigRow(SogouPlan p)
        {
            return SogouWeb.Obj(
                "accountId", store.Account.AccountId,
                "cpcPlanId", p.CpcPlanId,
                "planName", p.Name,
                "mobilePriceRate", p.MobilePriceRate,
                "status", p.Pause ? "暂停" : "正常");
        }

        private int GroupStatus(SogouGroup g)
        {
            SogouPlan p = store.FindPlan(g.CpcPlanId);
            if ((p != null && p.Pause) || g.Status == SogouGroup.StatusPlanPaused)
                return SogouGroup.StatusPlanPaused;
            return g.Pause ? SogouGroup.StatusPaused : SogouGroup.StatusNormal;
        }

        private OrderedDictionary GroupRow(SogouGroup g)
        {
            int status = GroupStatus(g);
            SogouPlan p = store.FindPlan(g.CpcPlanId);
            return SogouWeb.Obj(
                "cpcPlanId", g.CpcPlanId,
                "groupName", g.Name,
                "cpcgrpid", g.CpcGrpId,
                "status", status == SogouGroup.StatusNormal ? "正常" : status == SogouGroup.StatusPaused ? "暂停" : "计划暂停",
                "groupprice", g.MaxPrice,
                "planName", p == null ? "" : p.Name);
        }

        private OrderedDictionary KeywordRow(SogouKeyword k)
        {
            SogouGroup g = store.FindGroup(k.CpcGrpId);
            SogouPlan p = g == null ? null : store.FindPlan(g.CpcPlanId);
            string text = StatusText(k.Status);
            return SogouWeb.Obj(
                "accountid", store.Account.AccountId,
                "cpcPlanId", p == null ? 0 : p.CpcPlanId,
                "planname", p == null ? "" : p.Name,
                "cpcgrpid", k.CpcGrpId,
                "grpname", g == null ? "" : g.Name,
                "cpcid", k.CpcId,
                "key", k.Cpc,
                "keyurl", k.VisitUrl ?? "",
                "url", k.VisitUrl ?? "",
                "mobileKeyUrl", k.MobileVisitUrl ?? "",
                "matchType", k.MatchType,
                "showmatch", k.MatchType == 0 ? "精确" : k.MatchType == 2 ? "短语" : "广泛",
                "maxPrice", k.Price,
                "showprice", SogouWeb.Money(k.Price),
                "isUseGprPrice", 0,
                "ispause", k.Pause ? 1 : 0,
                "searchinvalid", text.Contains("搜索无效") ? 1 : 0,
                "showstatus", text,
                "isonline", k.IsShow,
                "qualityDegree", (int)Math.Round(k.CpcQuality),
                "starType", ((int)Math.Round(k.CpcQuality)).ToString(CultureInfo.InvariantCulture) + "星",
                "goldenSeizeStatus", SogouWeb.Obj("status", 0, "updateTime", ""),
                "isDeleting", false,
                "click", 0, "clickall", 0, "clickday", 0, "pv", 0.0, "trans", 0, "spend", 0.0,
                "showclick", "0", "showpv", "0", "showctr", "0.00%", "showavgprice", "0.00", "showspend", "0.00", "showtrans", "0");
        }

        /// <summary>The status words Sogou's pages use (the program maps them back: GenerateMyfileTable.cs, UCGrid).</summary>
        public static string StatusText(int status)
        {
            switch (status)
            {
                case 35: return "正常";
                case 32: return "暂停";
                case 31:
                case 34:
                case 2: return "搜索无效";
                case 36: return "计算机搜索无效";
                case 37: return "移动设备搜索无效";
                case 33:
                case 3: return "审核中";
                default: return "审核未通过";
            }
        }

        // ================= changes =================

        private StubResponse Modify(NameValueCollection f, string operation)
        {
            string[] idTexts = f.GetValues("keyIdArr") ?? new string[0];
            var ids = new List<long>();
            foreach (string s in idTexts.SelectMany(s => s.Split(',')))
            {
                long id;
                if (s.Trim().Length > 0)
                    ids.Add(long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id) ? id : 0);
            }
            string error = null;
            double price = 0;
            int matchType = 0;
            bool pause = false;
            if (ids.Count == 0)
                error = "请选择关键词";
            else if (operation == "modikeyprice")
            {
                if (!double.TryParse(f["cpcDto.maxPrice"], NumberStyles.Float, CultureInfo.InvariantCulture, out price)
                    || Math.Round(price, 2) < SogouKeyword.MinPrice || Math.Round(price, 2) > SogouKeyword.MaxPrice)
                    error = "出价必须在" + SogouWeb.Money(SogouKeyword.MinPrice) + "-" + SogouWeb.Money(SogouKeyword.MaxPrice) + "元之间";
                price = Math.Round(price, 2, MidpointRounding.AwayFromZero);
            }
            else if (operation == "modikeyispause")
            {
                string v = f["cpcDto.ispause"];
                if (v != "0" && v != "1")
                    error = "暂停状态无效";
                pause = v == "1";
            }
            else if (!int.TryParse(f["cpcDto.matchType"], NumberStyles.Integer, CultureInfo.InvariantCulture, out matchType) || matchType < 0 || matchType > 2)
                error = "匹配方式无效";

            var changes = new List<KeywordChange>();
            var done = new List<object>();
            lock (store.SyncRoot)
            {
                if (error == null && ids.Any(id => store.FindKeyword(id) == null))
                    error = "关键词不存在";
                if (error == null)
                {
                    foreach (long id in ids)
                    {
                        SogouKeyword k = store.FindKeyword(id);
                        if (operation == "modikeyprice" && k.Price != price)
                        {
                            changes.Add(store.RecordChange(operation, k, "price", Num(k.Price), Num(price)));
                            k.Price = price;
                        }
                        else if (operation == "modikeyispause" && k.Pause != pause)
                        {
                            int old = k.Status;
                            k.Pause = pause;
                            k.IsShow = k.Status == SogouKeyword.StatusNormal ? 1 : 0;
                            changes.Add(store.RecordChange(operation, k, "status", Num(old), Num(k.Status)));
                        }
                        else if (operation == "modikeymatch" && k.MatchType != matchType)
                        {
                            changes.Add(store.RecordChange(operation, k, "matchType", Num(k.MatchType), Num(matchType)));
                            k.MatchType = matchType;
                        }
                        done.Add(SogouWeb.Obj("cpcid", k.CpcId, "maxPrice", k.Price, "matchType", k.MatchType, "ispause", k.Pause ? 1 : 0,
                            "showstatus", StatusText(k.Status)));
                    }
                }
            }
            log(operation + " keyIdArr=" + string.Join(",", ids) + " -> " + (error ?? "success"));
            foreach (KeywordChange c in changes)
            {
                log("  changed: " + c);
                store.Announce(c);
            }
            object msg = error == null ? new object[0] : (object)new[] { SogouWeb.Obj("msg", error) };
            return SogouWeb.JsonReply(SogouWeb.Json(SogouWeb.Obj("flag", error == null ? "0" : "1", "msg", msg, "data", done, "isNeedCode", false)));
        }

        private static string Num(double d)
        {
            return d.ToString("R", CultureInfo.InvariantCulture);
        }

        private static int Int(string s, int dflt)
        {
            int v;
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : dflt;
        }

        private static long Lng(string s)
        {
            long v;
            return long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
        }
    }
}
