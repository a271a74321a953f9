// Stand-in for Sogou's servers, written for TelteTor: the result pages and the order of the ads on them.
//
// For a query word the ads are: the account's (its best-bid keyword whose word equals the query, shown only
// when the keyword's status is 35 and isShow is 1 and its plan and group are not paused; cited with the
// account's domain), and each other advertiser of the data file that bids on the word. They stand in the
// order of their bids, highest first; at equal bids the other advertiser stays ahead. On a PC page the
// first LeftCount stand at the top (left), the rest in the right column; on a mobile page all stand in one
// list, and the account's bid there is its price times its plan's mobilePriceRate. Plan schedules and
// regions are not applied. A price change (SOAP updateCpc or web modikeyprice) moves the rank at once.
//
// Pages, in the HTML the program's parsers read (src/Rank/*Assist.cs):
//   * PC: <div id="promotion_adv_container"><ol><li>..<cite>domain</cite></li>..</ol></div> for the top,
//     and one line of <div class="b_rb" id="bdfs0">..<cite>domain</cite></div> per right-hand ad;
//   * mobile: one line <div class="ad_result"> holding a <div class="crown_box"> per ad with 推广 and
//     <span class="ad_site">domain</span>.
// Served at http://www.sogou.com/web?query=... and /sogou?query=... (PC), m.sogou.com / wap.sogou.com with
// query= or keyword= (mobile), and by XuriPages as the adlive preview pages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TelteTor.Stubs.Sogou
{
    /// <summary>One ad on a result page.</summary>
    public sealed class AdEntry
    {
        public string Advertiser;
        public string Domain;
        public string Title;
        public string Description;
        public string VisitUrl;
        public double Bid;
        /// <summary>True for the account's ad; CpcId is then the keyword shown.</summary>
        public bool IsAccount;
        public long CpcId;
    }

    public sealed class ResultPages
    {
        private readonly AccountStore store;
        private int leftCount = 3;

        public ResultPages(AccountStore store)
        {
            this.store = store;
        }

        /// <summary>How many ads stand at the top of a PC page (default 3); the rest go to the right.</summary>
        public int LeftCount
        {
            get { return leftCount; }
            set { leftCount = Math.Max(0, value); }
        }

        /// <summary>The ads for a query word, best first.</summary>
        public List<AdEntry> Ads(string word, bool mobile)
        {
            word = (word ?? "").Trim();
            var ads = new List<AdEntry>();
            if (word.Length == 0)
                return ads;
            lock (store.SyncRoot)
            {
                SogouData data = store.Data;
                foreach (OtherAdvertiser o in data.OtherAdvertisers)
                {
                    AdvertiserBid best = o.Bids.Where(b => Same(b.Word, word)).OrderByDescending(b => b.Price).FirstOrDefault();
                    if (best == null)
                        continue;
                    ads.Add(new AdEntry
                    {
                        Advertiser = o.Name ?? o.Domain,
                        Domain = o.Domain,
                        Title = o.Title ?? ((o.Name ?? o.Domain) + " " + word),
                        Description = o.Description ?? "",
                        VisitUrl = o.VisitUrl ?? "http://" + o.Domain + "/",
                        Bid = best.Price,
                    });
                }
                AdEntry own = AccountAd(data.Account, word, mobile);
                if (own != null)
                    ads.Add(own);
            }
            // OrderByDescending is stable: at equal bids the other advertisers (added first) stay ahead.
            return ads.OrderByDescending(a => a.Bid).ToList();
        }

        private static AdEntry AccountAd(SogouAccount a, string word, bool mobile)
        {
            AdEntry best = null;
            foreach (SogouPlan p in a.Plans)
            {
                if (p.Pause)
                    continue;
                foreach (SogouGroup g in p.Groups)
                {
                    if (g.Pause || g.Status == SogouGroup.StatusPlanPaused)
                        continue;
                    foreach (SogouKeyword k in g.Keywords)
                    {
                        if (!Same(k.Cpc, word) || k.Status != SogouKeyword.StatusNormal || k.IsShow != 1)
                            continue;
                        double bid = mobile && p.MobilePriceRate > 0 ? Math.Round(k.Price * p.MobilePriceRate, 2) : k.Price;
                        if (best != null && bid <= best.Bid)
                            continue;
                        string url = mobile && !string.IsNullOrEmpty(k.MobileVisitUrl) ? k.MobileVisitUrl : k.VisitUrl;
                        best = new AdEntry
                        {
                            Advertiser = a.Username,
                            Domain = a.Domains.Count > 0 ? a.Domains[0] : HostOf(url),
                            Title = k.Cpc + " - " + p.Name,
                            Description = g.Name + "，" + p.Name,
                            VisitUrl = url ?? "",
                            Bid = bid,
                            IsAccount = true,
                            CpcId = k.CpcId,
                        };
                    }
                }
            }
            return best;
        }

        /// <summary>
        /// The account's rank for a word as the program words it: 左侧排名第N, 右侧排名第N, 移动排名第N or 没有排名.
        /// </summary>
        public string RankText(string word, bool mobile)
        {
            List<AdEntry> ads = Ads(word, mobile);
            int i = ads.FindIndex(a => a.IsAccount);
            if (i < 0)
                return "没有排名";
            if (mobile)
                return "移动排名第" + (i + 1);
            return i < LeftCount ? "左侧排名第" + (i + 1) : "右侧排名第" + (i - LeftCount + 1);
        }

        public StubResponse Handle(StubRequest request)
        {
            string host = request.Url.Host.ToLowerInvariant();
            var f = SogouWeb.Fields(request);
            if (host == SogouWeb.SearchHost)
            {
                if (!SogouWeb.PathIs(request, "/web") && !SogouWeb.PathIs(request, "/sogou"))
                    return null;
                string q = f["query"] ?? "";
                return SogouWeb.Html(200, PcPage(q, q + " - 搜狗搜索"));
            }
            string word = f["keyword"] ?? f["query"];
            if (word == null)
                return null;
            return SogouWeb.Html(200, MobilePage(word, word + " - 搜狗搜索"));
        }

        /// <summary>A PC result page for the word (also the adlive previewPage).</summary>
        public string PcPage(string word, string title)
        {
            List<AdEntry> ads = Ads(word, false);
            var sb = new StringBuilder();
            sb.Append("<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"><title>").Append(SogouWeb.Enc(title)).Append("</title></head>\n<body>\n");
            sb.Append("<div id=\"wrap\">\n<form id=\"sf\" action=\"/web\"><input type=\"text\" name=\"query\" value=\"").Append(SogouWeb.Enc(word)).Append("\"></form>\n");
            sb.Append("<div id=\"main\">\n");
            int left = Math.Min(LeftCount, ads.Count);
            if (left > 0)
            {
                sb.Append("<div id=\"promotion_adv_container\">\n<ol>\n");
                for (int i = 0; i < left; i++)
                    sb.Append("<li><h3><a href=\"").Append(SogouWeb.Enc(ads[i].VisitUrl)).Append("\" target=\"_blank\">").Append(SogouWeb.Enc(ads[i].Title))
                        .Append("</a></h3><p>").Append(SogouWeb.Enc(ads[i].Description)).Append("</p><cite>").Append(SogouWeb.Enc(ads[i].Domain)).Append("</cite></li>\n");
                sb.Append("</ol>\n</div>\n");
            }
            sb.Append("<div class=\"results\"><p class=\"num-tips\">搜狗已为您找到相关结果</p></div>\n</div>\n");
            sb.Append("<div id=\"right\">\n");
            if (ads.Count > left)
            {
                // All right-hand ads on one line: the parser's pattern does not cross line breaks.
                for (int i = left; i < ads.Count; i++)
                    sb.Append("<div class=\"b_rb\" id=\"bdfs0\"><h3><a href=\"").Append(SogouWeb.Enc(ads[i].VisitUrl)).Append("\" target=\"_blank\">").Append(SogouWeb.Enc(ads[i].Title))
                        .Append("</a></h3><p>").Append(SogouWeb.Enc(ads[i].Description)).Append("</p><cite>").Append(SogouWeb.Enc(ads[i].Domain)).Append("</cite></div>");
                sb.Append('\n');
            }
            sb.Append("</div>\n</div>\n</body>\n</html>\n");
            return sb.ToString();
        }

        /// <summary>A mobile result page for the word (also the adlive previewMobilePage).</summary>
        public string MobilePage(string word, string title)
        {
            List<AdEntry> ads = Ads(word, true);
            var sb = new StringBuilder();
            sb.Append("<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"><meta name=\"viewport\" content=\"width=device-width\"><title>")
                .Append(SogouWeb.Enc(title)).Append("</title></head>\n<body>\n<div id=\"page\">\n");
            // One line, the ad_site span last in each block (the parser's patterns rely on both).
            sb.Append("<div class=\"ad_result\" id=\"ad_result\">");
            foreach (AdEntry a in ads)
                sb.Append("<div class=\"crown_box\"><a href=\"").Append(SogouWeb.Enc(a.VisitUrl)).Append("\">").Append(SogouWeb.Enc(a.Title))
                    .Append("</a><p>").Append(SogouWeb.Enc(a.Description)).Append("</p><span class=\"ad_tag\">推广</span><span class=\"ad_site\">")
                    .Append(SogouWeb.Enc(a.Domain)).Append("</span></div>");
            sb.Append("</div>\n<div class=\"results\"></div>\n</div>\n</body>\n</html>\n");
            return sb.ToString();
        }

        private static bool Same(string a, string b)
        {
            return string.Equals((a ?? "").Trim(), b, StringComparison.OrdinalIgnoreCase);
        }

        private static string HostOf(string url)
        {
            Uri u;
            return Uri.TryCreate(url ?? "", UriKind.Absolute, out u) ? u.Host : "";
        }
    }
}
