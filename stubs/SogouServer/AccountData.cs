// Stand-in for Sogou's servers, written for TelteTor: the data it keeps.
//
// Sogou's servers cannot be reached here, so stubs/SogouServer answers in their place from one account
// loaded from a data file (account.xml beside the exe; layout below). This file is the data model and its
// loader; the SOAP API that reads and changes it is SoapApi.cs, the HTTP host is SogouServer.cs.
//
// Data file layout (XML, UTF-8; attributes are the scalar fields, repeated child elements the lists):
//
//   <sogou>
//     <account username= password= token= accountid= balance= budget= totalCost= totalPay= type= rquota=>
//       <domain>www.flowers-demo.example</domain>*      the account's site(s)
//       <region>1</region>*                             region codes
//       <excludeIp>203.0.113.7</excludeIp>*
//       <plan cpcPlanId= name= budget= status= [showProb= joinUnion= unionPrice= mobilePriceRate= pause=]>*
//         <region/>* <excludeIp/>* <negativeWord/>* <exactNegativeWord/>*
//         <schedule weekDay= startHour= endHour=/>*
//         <group cpcGrpId= name= maxPrice= status= [pause=]>*                 (cpcPlanId = the enclosing plan)
//           <negativeWord/>* <exactNegativeWord/>*
//           <keyword cpcId= cpc= price= visitUrl= matchType= cpcQuality= status= isShow=
//                    [mobileVisitUrl= activeStatus=]/>*                       (cpcGrpId = the enclosing group)
//     </account>
//     <otherAdvertisers>                      other advertisers on Sogou's result pages (not used by the API)
//       <advertiser name= domain= [title= description= visitUrl=]>*
//         <bid word= price=/>*               what this advertiser bids for a query word
//   </sogou>
//
// Status codes (notes/soap.md, notes/business.md): plan 11 normal, 12 paused; group 21 normal, 22 paused,
// 23 its plan paused; keyword 35 normal, 32 paused, 31/36/37 not shown for search reasons, 2/3 in review.
// A plan/group/keyword is paused when its status is the "paused" code (or pause="true" is given). A paused
// keyword comes back to its activeStatus (default 35) when it is resumed.
// Match types: 0 exact, 1 broad, 2 phrase. cpcQuality: 1-5 stars.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TelteTor.Stubs.Sogou
{
    /// <summary>Everything the stand-in knows: the account and the other advertisers.</summary>
    public sealed class SogouData
    {
        public SogouAccount Account;
        public List<OtherAdvertiser> OtherAdvertisers = new List<OtherAdvertiser>();

        /// <summary>Loads and checks a data file (layout at the top of this file).</summary>
        public static SogouData Load(string path)
        {
            XDocument doc;
            if (!File.Exists(path))
                throw new FileNotFoundException("Sogou data file not found: " + Path.GetFullPath(path), path);
            try
            {
                doc = XDocument.Load(path);
            }
            catch (System.Xml.XmlException e)
            {
                throw new InvalidDataException("Sogou data file " + path + ": " + e.Message, e);
            }
            try
            {
                return Parse(doc);
            }
            catch (InvalidDataException e)
            {
                throw new InvalidDataException("Sogou data file " + path + ": " + e.Message, e);
            }
        }

        public static SogouData Parse(XDocument doc)
        {
            XElement root = doc.Root;
            if (root == null || root.Name.LocalName != "sogou")
                throw new InvalidDataException("the root element must be <sogou>");
            XElement acc = root.Element("account");
            if (acc == null)
                throw new InvalidDataException("no <account> element");

            var data = new SogouData();
            data.Account = ParseAccount(acc);
            XElement others = root.Element("otherAdvertisers");
            if (others != null)
            {
                foreach (XElement a in others.Elements("advertiser"))
                {
                    var adv = new OtherAdvertiser
                    {
                        Name = Str(a, "name", false),
                        Domain = Str(a, "domain", true),
                        Title = Str(a, "title", false),
                        Description = Str(a, "description", false),
                        VisitUrl = Str(a, "visitUrl", false),
                    };
                    foreach (XElement b in a.Elements("bid"))
                        adv.Bids.Add(new AdvertiserBid { Word = Str(b, "word", true), Price = Dbl(b, "price", true, 0) });
                    data.OtherAdvertisers.Add(adv);
                }
            }
            return data;
        }

        private static SogouAccount ParseAccount(XElement e)
        {
            var a = new SogouAccount
            {
                Username = Str(e, "username", true),
                Password = Str(e, "password", true),
                Token = Str(e, "token", true),
                AccountId = Lng(e, "accountid", true),
                Balance = Dbl(e, "balance", false, 0),
                Budget = Dbl(e, "budget", false, 0),
                TotalCost = Dbl(e, "totalCost", false, 0),
                TotalPay = Dbl(e, "totalPay", false, 0),
                Type = Int(e, "type", false, 1),
                Rquota = Int(e, "rquota", false, 50000),
            };
            a.Domains.AddRange(Texts(e, "domain"));
            a.Regions.AddRange(Texts(e, "region").Select(s => ToInt(s, "region")));
            a.ExcludeIps.AddRange(Texts(e, "excludeIp"));

            var planIds = new HashSet<long>();
            var groupIds = new HashSet<long>();
            var keywordIds = new HashSet<long>();
            foreach (XElement pe in e.Elements("plan"))
            {
                var p = new SogouPlan
                {
                    CpcPlanId = Lng(pe, "cpcPlanId", true),
                    Name = Str(pe, "name", true),
                    Budget = Dbl(pe, "budget", false, 0),
                    Status = Int(pe, "status", false, SogouPlan.StatusNormal),
                    ShowProb = Int(pe, "showProb", false, 0),
                    JoinUnion = Bool(pe, "joinUnion", false),
                    UnionPrice = Dbl(pe, "unionPrice", false, 0),
                    MobilePriceRate = Dbl(pe, "mobilePriceRate", false, 1),
                };
                p.Pause = pe.Attribute("pause") != null ? Bool(pe, "pause", false) : p.Status == SogouPlan.StatusPaused;
                if (!planIds.Add(p.CpcPlanId))
                    throw new InvalidDataException("plan id " + p.CpcPlanId + " is used twice");
                p.Regions.AddRange(Texts(pe, "region").Select(s => ToInt(s, "region")));
                p.ExcludeIps.AddRange(Texts(pe, "excludeIp"));
                p.NegativeWords.AddRange(Texts(pe, "negativeWord"));
                p.ExactNegativeWords.AddRange(Texts(pe, "exactNegativeWord"));
                foreach (XElement se in pe.Elements("schedule"))
                    p.Schedule.Add(new SogouSchedule
                    {
                        WeekDay = Int(se, "weekDay", true, 0),
                        StartHour = Int(se, "startHour", true, 0),
                        EndHour = Int(se, "endHour", true, 0),
                    });

                foreach (XElement ge in pe.Elements("group"))
                {
                    var g = new SogouGroup
                    {
                        CpcGrpId = Lng(ge, "cpcGrpId", true),
                        CpcPlanId = p.CpcPlanId,
                        Name = Str(ge, "name", true),
                        MaxPrice = Dbl(ge, "maxPrice", false, 0),
                        Status = Int(ge, "status", false, SogouGroup.StatusNormal),
                    };
                    g.Pause = ge.Attribute("pause") != null ? Bool(ge, "pause", false) : g.Status == SogouGroup.StatusPaused;
                    if (!groupIds.Add(g.CpcGrpId))
                        throw new InvalidDataException("group id " + g.CpcGrpId + " is used twice");
                    g.NegativeWords.AddRange(Texts(ge, "negativeWord"));
                    g.ExactNegativeWords.AddRange(Texts(ge, "exactNegativeWord"));

                    foreach (XElement ke in ge.Elements("keyword"))
                    {
                        int status = Int(ke, "status", false, SogouKeyword.StatusNormal);
                        var k = new SogouKeyword
                        {
                            CpcId = Lng(ke, "cpcId", true),
                            CpcGrpId = g.CpcGrpId,
                            Cpc = Str(ke, "cpc", true),
                            Price = Dbl(ke, "price", true, 0),
                            VisitUrl = Str(ke, "visitUrl", false),
                            MobileVisitUrl = Str(ke, "mobileVisitUrl", false),
                            MatchType = Int(ke, "matchType", false, 1),
                            CpcQuality = Dbl(ke, "cpcQuality", false, 3),
                            IsShow = Int(ke, "isShow", false, 1),
                        };
                        k.Pause = status == SogouKeyword.StatusPaused;
                        k.ActiveStatus = k.Pause
                            ? Int(ke, "activeStatus", false, SogouKeyword.StatusNormal)
                            : status;
                        if (!keywordIds.Add(k.CpcId))
                            throw new InvalidDataException("keyword id " + k.CpcId + " is used twice");
                        if (k.MatchType < 0 || k.MatchType > 2)
                            throw new InvalidDataException("keyword " + k.CpcId + ": matchType must be 0, 1 or 2");
                        g.Keywords.Add(k);
                    }
                    p.Groups.Add(g);
                }
                a.Plans.Add(p);
            }
            return a;
        }

        // ---- attribute helpers (invariant culture; a missing required attribute is an error) ----

        private static IEnumerable<string> Texts(XElement e, string name)
        {
            return e.Elements(name).Select(x => x.Value.Trim()).Where(s => s.Length > 0);
        }

        private static string Str(XElement e, string name, bool required)
        {
            XAttribute a = e.Attribute(name);
            if (a == null)
            {
                if (required)
                    throw new InvalidDataException("<" + e.Name.LocalName + "> needs the attribute " + name);
                return null;
            }
            return a.Value;
        }

        private static long Lng(XElement e, string name, bool required)
        {
            string s = Str(e, name, required);
            long v;
            if (s == null)
                return 0;
            if (!long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
                throw new InvalidDataException("<" + e.Name.LocalName + " " + name + "=\"" + s + "\">: not a whole number");
            return v;
        }

        private static int Int(XElement e, string name, bool required, int dflt)
        {
            string s = Str(e, name, required);
            if (s == null)
                return dflt;
            return ToInt(s, e.Name.LocalName + " " + name);
        }

        private static int ToInt(string s, string what)
        {
            int v;
            if (!int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
                throw new InvalidDataException(what + " \"" + s + "\": not a whole number");
            return v;
        }

        private static double Dbl(XElement e, string name, bool required, double dflt)
        {
            string s = Str(e, name, required);
            double v;
            if (s == null)
                return dflt;
            if (!double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                throw new InvalidDataException("<" + e.Name.LocalName + " " + name + "=\"" + s + "\">: not a number");
            return v;
        }

        private static bool Bool(XElement e, string name, bool dflt)
        {
            string s = Str(e, name, false);
            if (s == null)
                return dflt;
            s = s.Trim();
            if (s == "true" || s == "1")
                return true;
            if (s == "false" || s == "0")
                return false;
            throw new InvalidDataException("<" + e.Name.LocalName + " " + name + "=\"" + s + "\">: not true/false");
        }
    }

    public sealed class SogouAccount
    {
        public string Username;
        public string Password;
        public string Token;
        public long AccountId;
        public double Balance;
        public double Budget;
        public double TotalCost;
        public double TotalPay;
        public int Type;
        /// <summary>Remaining API quota; every authenticated call uses one unit.</summary>
        public int Rquota;
        public List<string> Domains = new List<string>();
        public List<int> Regions = new List<int>();
        public List<string> ExcludeIps = new List<string>();
        public List<SogouPlan> Plans = new List<SogouPlan>();
    }

    public sealed class SogouPlan
    {
        public const int StatusNormal = 11;
        public const int StatusPaused = 12;

        public long CpcPlanId;
        public string Name;
        public double Budget;
        public List<int> Regions = new List<int>();
        public List<string> ExcludeIps = new List<string>();
        public List<string> NegativeWords = new List<string>();
        public List<string> ExactNegativeWords = new List<string>();
        public List<SogouSchedule> Schedule = new List<SogouSchedule>();
        public int ShowProb;
        public bool Pause;
        public bool JoinUnion;
        public double UnionPrice;
        public double MobilePriceRate;
        public int Status;
        public List<SogouGroup> Groups = new List<SogouGroup>();
    }

    public sealed class SogouSchedule
    {
        public int WeekDay;
        public int StartHour;
        public int EndHour;
    }

    public sealed class SogouGroup
    {
        public const int StatusNormal = 21;
        public const int StatusPaused = 22;
        public const int StatusPlanPaused = 23;

        public long CpcGrpId;
        public long CpcPlanId;
        public string Name;
        public double MaxPrice;
        public List<string> NegativeWords = new List<string>();
        public List<string> ExactNegativeWords = new List<string>();
        public bool Pause;
        public int Status;
        public List<SogouKeyword> Keywords = new List<SogouKeyword>();
    }

    public sealed class SogouKeyword
    {
        public const int StatusNormal = 35;
        public const int StatusPaused = 32;
        /// <summary>Bids outside [MinPrice, MaxPrice] are refused by updateCpc.</summary>
        public const double MinPrice = 0.1;
        public const double MaxPrice = 999.99;

        public long CpcId;
        public long CpcGrpId;
        /// <summary>The keyword itself (the word that is bid on).</summary>
        public string Cpc;
        public double Price;
        public string VisitUrl;
        public string MobileVisitUrl;
        public int MatchType;
        public double CpcQuality;
        public bool Pause;
        /// <summary>The status the keyword has when it is not paused (35, or 31/36/37 ...).</summary>
        public int ActiveStatus;
        public int IsShow;

        /// <summary>The status Sogou reports: 32 while paused, else <see cref="ActiveStatus"/>.</summary>
        public int Status
        {
            get { return Pause ? StatusPaused : ActiveStatus; }
        }

        public SogouKeyword Clone()
        {
            return (SogouKeyword)MemberwiseClone();
        }
    }

    /// <summary>Another advertiser whose ads stand on Sogou's result pages beside the account's.</summary>
    public sealed class OtherAdvertiser
    {
        public string Name;
        public string Domain;
        public string Title;
        public string Description;
        public string VisitUrl;
        public List<AdvertiserBid> Bids = new List<AdvertiserBid>();
    }

    public sealed class AdvertiserBid
    {
        public string Word;
        public double Price;
    }

    /// <summary>One change made to a keyword through the API (see <see cref="AccountStore.GetChanges"/>).</summary>
    public sealed class KeywordChange
    {
        public DateTime Time;
        public string Operation;
        public long CpcId;
        public string Word;
        public string Field;
        public string OldValue;
        public string NewValue;

        public override string ToString()
        {
            return Operation + " cpcId=" + CpcId + " (" + Word + ") " + Field + " " + OldValue + " -> " + NewValue;
        }
    }

    /// <summary>
    /// The loaded data with id indexes and a change log, shared by every request. Code that reads or
    /// changes <see cref="Data"/> directly holds <see cref="SyncRoot"/>; the Get* methods take it themselves
    /// and hand out copies, so tests can read Sogou's side at any time.
    /// </summary>
    public sealed class AccountStore
    {
        private readonly object syncRoot = new object();
        private readonly Dictionary<long, SogouPlan> plans = new Dictionary<long, SogouPlan>();
        private readonly Dictionary<long, SogouGroup> groups = new Dictionary<long, SogouGroup>();
        private readonly Dictionary<long, SogouKeyword> keywords = new Dictionary<long, SogouKeyword>();
        private readonly List<KeywordChange> changes = new List<KeywordChange>();

        public AccountStore(SogouData data)
        {
            if (data == null || data.Account == null)
                throw new ArgumentNullException("data");
            Data = data;
            foreach (SogouPlan p in data.Account.Plans)
            {
                plans[p.CpcPlanId] = p;
                foreach (SogouGroup g in p.Groups)
                {
                    groups[g.CpcGrpId] = g;
                    foreach (SogouKeyword k in g.Keywords)
                        keywords[k.CpcId] = k;
                }
            }
        }

        public static AccountStore Load(string path)
        {
            return new AccountStore(SogouData.Load(path));
        }

        public object SyncRoot
        {
            get { return syncRoot; }
        }

        public SogouData Data { get; private set; }

        public SogouAccount Account
        {
            get { return Data.Account; }
        }

        /// <summary>Raised (outside the lock) after each recorded keyword change.</summary>
        public event Action<KeywordChange> KeywordChanged;

        // ---- lookups for code that holds SyncRoot ----

        public SogouPlan FindPlan(long id)
        {
            SogouPlan p;
            return plans.TryGetValue(id, out p) ? p : null;
        }

        public SogouGroup FindGroup(long id)
        {
            SogouGroup g;
            return groups.TryGetValue(id, out g) ? g : null;
        }

        public SogouKeyword FindKeyword(long id)
        {
            SogouKeyword k;
            return keywords.TryGetValue(id, out k) ? k : null;
        }

        /// <summary>Adds a change to the log (the caller holds SyncRoot); returns it so it can be announced.</summary>
        public KeywordChange RecordChange(string operation, SogouKeyword k, string field, string oldValue, string newValue)
        {
            var c = new KeywordChange
            {
                Time = DateTime.Now,
                Operation = operation,
                CpcId = k.CpcId,
                Word = k.Cpc,
                Field = field,
                OldValue = oldValue,
                NewValue = newValue,
            };
            changes.Add(c);
            return c;
        }

        /// <summary>Raises <see cref="KeywordChanged"/>; call it after releasing SyncRoot.</summary>
        public void Announce(KeywordChange c)
        {
            Action<KeywordChange> h = KeywordChanged;
            if (h != null)
                h(c);
        }

        // ---- thread-safe reads (copies) for tests and other parts of the server ----

        /// <summary>A copy of the keyword as Sogou holds it now, or null.</summary>
        public SogouKeyword GetKeyword(long cpcId)
        {
            lock (syncRoot)
            {
                SogouKeyword k = FindKeyword(cpcId);
                return k == null ? null : k.Clone();
            }
        }

        /// <summary>The keyword's current bid; throws KeyNotFoundException for an unknown id.</summary>
        public double GetKeywordPrice(long cpcId)
        {
            SogouKeyword k = GetKeyword(cpcId);
            if (k == null)
                throw new KeyNotFoundException("no keyword " + cpcId);
            return k.Price;
        }

        /// <summary>Copies of all keywords, in data-file order.</summary>
        public List<SogouKeyword> GetKeywords()
        {
            lock (syncRoot)
            {
                return Account.Plans.SelectMany(p => p.Groups).SelectMany(g => g.Keywords).Select(k => k.Clone()).ToList();
            }
        }

        /// <summary>Copies of the keywords whose word is <paramref name="word"/>.</summary>
        public List<SogouKeyword> GetKeywordsByWord(string word)
        {
            return GetKeywords().Where(k => k.Cpc == word).ToList();
        }

        public int Rquota
        {
            get
            {
                lock (syncRoot)
                    return Account.Rquota;
            }
        }

        /// <summary>The keyword changes made so far, oldest first.</summary>
        public List<KeywordChange> GetChanges()
        {
            lock (syncRoot)
                return new List<KeywordChange>(changes);
        }

        /// <summary>Sets a bid directly, as if the advertiser changed it on Sogou's own site (not logged as an API change).</summary>
        public void SetKeywordPrice(long cpcId, double price)
        {
            lock (syncRoot)
            {
                SogouKeyword k = FindKeyword(cpcId);
                if (k == null)
                    throw new KeyNotFoundException("no keyword " + cpcId);
                k.Price = price;
            }
        }
    }
}
