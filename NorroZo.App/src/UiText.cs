/*
 * Holds one process-wide interface language and turns string keys into text in Arabic, English or
 * Turkish, along with matching left or right layout values. Callers and XAML bindings read text
 * through the indexer or the static Get and Format helpers, which all go through the same shared
 * instance and its current code. Set is the only way to change that code. It snaps any unsupported
 * value to Arabic, then raises change notifications for the indexer and each layout property
 * before the LanguageChanged event, so bound text and mirroring refresh together. This code only
 * reads the three string tables after type initialization, and reaches them only through the
 * language-code map at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace NorroZo.App;

// Interface language. Arabic is the default.
// This class owns the language, so the setting it is given is the only thing that decides.
public sealed class UiText : INotifyPropertyChanged
{
    /// <summary>
    /// The single shared instance used by Get, Format and any binding that points at it. Static
    /// initializers run in textual order, so this instance is created before Ar, En, Tr and Packs
    /// are assigned. A constructor that read those tables would see null. The indexer only runs
    /// later, after type initialization has finished.
    /// </summary>
    public static UiText Current { get; } = new();

    /// <summary>
    /// Set raises this for the indexer name and for Flow, Start, TextSide and IsRtl. WPF bindings
    /// on those members subscribe here to refresh.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged;
    /// <summary>
    /// Lets code outside bindings react to a switch, for example to rebuild text it got from Get or
    /// Format, which does not refresh by itself. It is raised once for each real change and never
    /// when Set is called with the language already in effect.
    /// </summary>
    public event EventHandler? LanguageChanged;

    /// <summary>
    /// Current language code. It starts as ar and changes only in Set, which keeps en or tr and
    /// maps everything else to ar. So it always holds one of the three keys of Packs.
    /// </summary>
    String _code = "ar";
    /// <summary>
    /// Read-only view of the code. Changing it goes through Set so that the notifications fire.
    /// </summary>
    public String Code => _code;
    /// <summary>
    /// Only Arabic is right-to-left, and English and Turkish both give false. Flow, Start and
    /// TextSide all derive from this one test, so they always agree with each other.
    /// </summary>
    public Boolean IsRtl => _code == "ar";

    // The whole interface follows this, so switching between Arabic and English
    // mirrors every row, arrow and panel instead of leaving half of them flipped.
    public FlowDirection Flow => IsRtl ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
    /// <summary>
    /// Gives the HorizontalAlignment for the side where reading starts: Right while the code is ar,
    /// Left for en and tr. Example: after Set("en") this returns Left, and after Set("ar") it
    /// returns Right.
    /// </summary>
    public HorizontalAlignment Start => IsRtl ? HorizontalAlignment.Right : HorizontalAlignment.Left;
    /// <summary>
    /// Same choice as Start, but as a TextAlignment for text content: Right for ar, Left for en and
    /// tr. Set raises its change, so bound text moves to the other side along with the language.
    /// </summary>
    public TextAlignment TextSide => IsRtl ? TextAlignment.Right : TextAlignment.Left;

    // Indexer so XAML can bind Property="[Device]". An indexer binding still raises
    // the generic PropertyChanged item so every string refreshes on a switch.
    public String this[String key]
    {
        // Resolves a key in up to three steps: the current language's table, then the Arabic
        // table, then the key itself. The tables use the default string comparer, so lookups are
        // ordinal and case-sensitive. A key of "save" does not match "Save" and comes back
        // unchanged. A null key makes the dictionary lookup throw ArgumentNullException rather
        // than reach the fallback.
        get
        {
            // Packs has an entry for every value _code can hold, so this check fails only when the
            // key is missing from that language's table. Example: with code tr and key Save, the
            // Turkish table gives Kaydet.
            if (Packs.TryGetValue(_code, out var pack) && pack != null && pack.TryGetValue(key, out var value))
            {
                // The translated text for the active language, returned without consulting the
                // Arabic table.
                return value;
            }
            // Fall back to Arabic, then to the key itself so a missing entry is
            // visible during testing rather than showing a blank control.
            if (Packs.TryGetValue("ar", out var arabic) && arabic != null && arabic.TryGetValue(key, out var fallback))
            {
                // Reached when the active table lacks the key; with code ar this repeats the same
                // lookup and fails again. Example: a key present in Ar but absent from En returns
                // the Arabic text even while English is selected.
                return fallback;
            }
            // Last resort when no table has the key. Example: a key of NoSuchKey returns NoSuchKey
            // in every language, so the control shows the key name instead of staying empty.
            return key;
        }
    }

    /// <summary>
    /// Static shortcut that always reads Current. It returns the text for the language active at
    /// the moment of the call, and the result does not change if the language switches later.
    /// </summary>
    public static String Get(String key) => Current[key];

    /// <summary>
    /// Looks up the template through Get and fills its placeholders from args, formatting numbers
    /// with the current culture. Example: with code en, Format("UpdProgress", 40) gives
    /// "Downloading the update… 40%", while with tr the same call ends in %40. String.Format throws
    /// FormatException when a template names a placeholder index beyond args. So every language's
    /// template for one key must use the same placeholder numbers. A missing key becomes its own
    /// template, which has no placeholders, so args are ignored.
    /// </summary>
    public static String Format(String key, params Object[] args) => String.Format(Get(key), args);

    /// <summary>
    /// Switches the language and notifies listeners. The steps run in a fixed order: normalize,
    /// compare, store, then notify bindings and finally raise LanguageChanged.
    /// </summary>
    public void Set(String code)
    {
        // Any value other than exactly en or tr becomes ar, including null and differently cased
        // codes. Example: Set("EN") and Set("fr") both select Arabic, while Set("tr") keeps tr.
        code = code is "en" or "tr" ? code : "ar";
        // The comparison uses the normalized code, so repeated or equivalent calls raise no
        // events. Example: with Arabic active, Set("fr") normalizes to ar, matches, and returns
        // without notifying anyone.
        if (code == _code)
        {
            return;
        }
        // The field is updated before any notification, so every handler or binding that reads
        // back during the events sees the new language.
        _code = code;
        // Item[] is the property name WPF bindings watch for indexer changes. This one
        // notification refreshes every [Key] binding at once, instead of one event per string.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
        // The layout properties are computed rather than stored, so bindings learn of their new
        // values only through these notifications. Without them, a switch between Arabic and
        // English would change the words but leave direction and alignment as they were.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Flow)));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Start)));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TextSide)));
        // IsRtl gets its own notification so that bindings reading it directly also refresh, not
        // only those bound to Flow, Start or TextSide.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsRtl)));
        // Raised last, after all binding notifications, so handlers that rebuild text through Get
        // or Format, or read Flow, see a consistent new state.
        LanguageChanged?.Invoke(this, System.EventArgs.Empty);
    }

    /// <summary>
    /// Arabic table, which is also the fallback for keys missing from the other languages. A new
    /// key therefore needs at least an entry here to show real text in every language. Entries
    /// containing {0} or {1} are templates for Format and must use the same placeholder numbers as
    /// the English and Turkish entries for that key. FileBody, for example, takes two values on
    /// separate lines.
    /// </summary>
    static readonly Dictionary<String, String> Ar = new()
    {
        ["Settings"] = "الإعدادات", ["SettingsHint"] = "تُحفظ على هذا الجهاز، وتبدأ بالعمل بعد الحفظ.",
        ["Save"] = "حفظ", ["Cancel"] = "إلغاء",
        ["NavDevice"] = "هذا الجهاز", ["NavRemote"] = "الاتصال عن بعد", ["NavAccess"] = "الصلاحيات", ["NavUpdates"] = "التحديثات",
        ["DeviceHint"] = "الاسم الذي يراه الطرف الآخر عند الاتصال.", ["DeviceName"] = "اسم الجهاز",
        ["DeviceIdLabel"] = "معرّف هذا الجهاز", ["ActivityName"] = "نشاط الاتصالات",
        ["DevicePasswordHint"] = "كلمة مرور هذا الجهاز. اتركها فارغة لتبقى تلقائية وتتغير بعد كل جلسة.",
        ["Startup"] = "تشغيل VELTARO DESK مع ويندوز", ["Language"] = "اللغة",
        ["RemoteHint"] = "كلمة المرور هذه خاصة بالاتصال بدون موافقة عندما يكون البرنامج يعمل.",
        ["RemoteAllow"] = "السماح بالاتصال بدون موافقة",
        ["NavSession"] = "الجلسة", ["LinkMode"] = "جودة الاتصال",
        ["LinkEco"] = "اقتصادي — إنترنت ضعيف", ["LinkBalanced"] = "متوازن", ["LinkBest"] = "أفضل جودة",
        ["SessionAudio"] = "صوت الجلسة",
        ["RecordIn"] = "تسجيل الجلسات الواردة", ["RecordOut"] = "تسجيل الجلسات الصادرة",
        ["RecordPath"] = "مسار التسجيلات", ["RecordBrowse"] = "استعراض",
        ["ShowStatus"] = "إظهار حالة الاتصال بالإنترنت",
        ["PrivacyHint"] = "الكاميرا ومسجل الصوت مغلقان افتراضياً ولا يُلتقطان خفية. التفعيل يحفظ اختيارك إلى أن يُطلب يدوياً داخل الجلسة.",
        ["AllowCamera"] = "السماح بالكاميرا يدوياً", ["AllowMic"] = "السماح بمسجل الصوت يدوياً",
        ["CompanyAbout"] = "VELTARO تصنع أدوات العمل للمكاتب. VELTARO DESK يصل هذا الجهاز بجهاز آخر بموافقة ظاهرة وكلمة مرور.",
        ["UpdPause"] = "إيقاف مؤقت", ["UpdResume"] = "استكمال", ["UpdStop"] = "إيقاف",
        ["Password"] = "كلمة المرور",
        ["AccessTitle"] = "ما يستطيعه الطرف الآخر",
        ["AccessHint"] = "يُطبَّق على كل من يتصل بهذا الجهاز.",
        ["AccessView"] = "مشاهدة فقط", ["AccessControl"] = "تحكم",
        ["AccessFiles"] = "تحكم ونقل الملفات",
        ["CheckUpdates"] = "فحص التحديثات",
        ["VersionLine"] = "النسخة {0}",
        ["ConnectTo"] = "الاتصال بجهاز",
        ["ConnectAsk"] = "رقم الجهاز أو الآي بي",
        ["DeviceNumberTip"] = "رقم الجهاز",
        ["PasswordTip"] = "كلمة المرور",
        ["Connect"] = "اتصال",
        ["Connecting"] = "جاري الاتصال",
        ["AskTitle"] = "طلب الإذن",
        ["AskConnecting"] = "جارٍ الاتصال بالشاشة الأخرى",
        ["AskWaiting"] = "بانتظار قبول الشاشة الأخرى",
        ["AskBadPwd"] = "كلمة المرور غير صحيحة. بانتظار قبول الشاشة الأخرى",
        ["AskChecking"] = "جارٍ التحقق من كلمة المرور",
        ["AskVerify"] = "تحقق",
        ["AskIncomingHint"] = "يمكنك أيضاً إدخال كلمة المرور من الجهاز الطالب لتجاوز الانتظار.",
        ["ErrNeedIp"] = "تعذّر العثور على الجهاز. عبر الإنترنت أدخل رقم الجهاز والتأكد أن البرنامج متصل.",
        ["ErrUnreachable"] = "تعذّر الوصول للجهاز. تأكد من الرقم أو الآي بي وأن البرنامج مفتوح هناك.",
        ["NetUp"] = "الإنترنت متصل", ["NetWeak"] = "الإنترنت غير مستقر", ["NetDown"] = "الإنترنت مقطوع",
        ["Show"] = "إظهار", ["Hide"] = "إخفاء", ["Revert"] = "تراجع", ["Copy"] = "نسخ",
        ["ActivitySub"] = "صادرة وواردة خلال الفترة",
        ["PeriodToday"] = "اليوم", ["Period7"] = "آخر 7 أيام", ["Period30"] = "آخر 30 يوماً", ["PeriodTotal"] = "إجمالي الفترة",
        ["ConnectionWord"] = "اتصال", ["Outgoing"] = "صادرة", ["Incoming"] = "واردة",
        ["LiveReady"] = "جاهز لاستقبال الاتصال", ["LiveStopped"] = "استقبال الاتصال متوقف",
        ["LiveWeak"] = "جارٍ الاتصال بالإنترنت…", ["LiveUnreachable"] = "لا اتصال بالإنترنت",
        ["ActivityToday"] = "نشاط الاتصالات — اليوم",
        ["Activity7"] = "نشاط الاتصالات — آخر 7 أيام",
        ["Activity30"] = "نشاط الاتصالات — آخر 30 يوماً",
        ["Recent"] = "الاتصالات الأخيرة",
        ["RecentEmpty"] = "لا توجد اتصالات بعد.",
        ["IncomingTag"] = "وارد", ["DeviceFallback"] = "جهاز",
        ["RecentDelete"] = "حذف", ["RecentBlock"] = "حظر", ["RecentUnblock"] = "إلغاء الحظر", ["RecentRename"] = "إعادة تسمية",
        ["RecentTrust"] = "الدخول بدون سؤال", ["RecentUntrust"] = "إلغاء الدخول بدون سؤال",
        ["RecentFavorite"] = "إضافة إلى المفضلة", ["RecentUnfavorite"] = "إزالة من المفضلة",
        ["RecentRenameTitle"] = "الاسم الذي يظهر لهذه البطاقة",
        ["RecentDeleteAsk"] = "حذف هذا الجهاز من الاتصالات الأخيرة؟",
        ["RecentAllowAsk"] = "{0} يريد الدخول. هل تسمح؟",
        ["TodayAt"] = "اليوم {0}", ["YesterdayAt"] = "أمس {0}",
        ["ZoomTitle"] = "حجم الشاشة",
        ["Zoom50"] = "50% — مضغوط جداً", ["Zoom75"] = "75% — مضغوط", ["Zoom85"] = "85% — شاشات صغيرة", ["Zoom100"] = "100% — عادي",
        ["Zoom115"] = "115% — كبير", ["Zoom130"] = "130% — أكبر",
        ["Theme"] = "المظهر",
        ["ThemeGray"] = "أسود ورمادي — افتراضي", ["ThemeGold"] = "أسود وذهبي",
        ["ThemeDamascus"] = "ذهبي وأخضر دمشقي", ["ThemeDark"] = "داكن أزرق", ["ThemeLight"] = "فاتح",
        ["End"] = "إنهاء", ["Tools"] = "أدوات",
        ["Chat"] = "محادثة", ["Keyboard"] = "لوحة المفاتيح", ["Clipboard"] = "الحافظة",
        ["File"] = "ملف", ["Fullscreen"] = "ملء الشاشة",
        ["Send"] = "إرسال", ["SendKeysTip"] = "يُرسل هذا النص إلى الجهاز البعيد",
        ["Session"] = "الجلسة", ["SessionOn"] = "متصل · {0}",
        ["SplashCheck"] = "التحقق من الاتصال", ["SplashPrep"] = "تجهيز الجهاز", ["SplashReady"] = "جاهز",
        ["SettingsTip"] = "الإعدادات", ["MinTip"] = "تصغير", ["MaxTip"] = "تكبير", ["CloseTip"] = "إغلاق",
        ["ChatFrom"] = "رسالة من الطرف الآخر: {0}", ["ChatOther"] = "الطرف الآخر: {0}", ["ChatYou"] = "أنت: {0}",
        ["CopiedId"] = "نُسخ الرقم.", ["CopiedPwd"] = "نُسخت كلمة المرور.", ["CopyFail"] = "تعذّر النسخ.",
        ["SessionEnded"] = "انتهت الجلسة.", ["SettingsSaved"] = "حُفظت الإعدادات.",
        ["PwdShort"] = "كلمة المرور ستة أحرف على الأقل.", ["PwdSaved"] = "حُفظت كلمة المرور.",
        ["PwdReverted"] = "عادت كلمة المرور التلقائية.",
        ["ClipSent"] = "أُرسل نص الحافظة.",
        ["FileSent"] = "أُرسل الملف.", ["FileSendTitle"] = "إرسال ملف",
        ["CloseWarn"] = "إغلاق البرنامج يوقف استقبال الاتصالات، وينهي الجلسة إن كانت قائمة.\nهل تريد الإغلاق؟",
        ["Yes"] = "نعم", ["No"] = "لا", ["Ok"] = "موافق",
        ["AlreadyRunning"] = "VELTARO DESK يعمل بالفعل.",
        ["RemotePwdShort"] = "كلمة مرور الدخول من بعيد ستة أحرف على الأقل.",
        ["FileAsk"] = "استلام ملف؟", ["FileBody"] = "{0}\n{1} ك.ب\nيُحفظ في التنزيلات / VELTARO DESK",
        ["Accept"] = "استلام", ["Decline"] = "رفض",
        ["Open"] = "فتح", ["Exit"] = "خروج",

        ["ErrId"] = "رقم الجهاز تسعة أرقام.", ["ErrPwd"] = "اكتب كلمة المرور.",
        ["ErrSelf"] = "هذا رقم هذا الجهاز.",
        ["ErrNoRelay"] = "الجهاز ليس على هذه الشبكة، وعنوان المُرحّل فارغ.",
        ["ErrRejected"] = "الجهاز لم يقبل الاتصال.",
        ["ErrOffline"] = "الجهاز غير متصل بالإنترنت عبر المُرحّل. افتح البرنامج هناك وتأكد من اتصال الشبكة.",
        ["ErrBusy"] = "الجهاز في جلسة أخرى.",
        ["ErrRelayBad"] = "المُرحّل رد بشكل غير مفهوم.",
        ["ErrBadPwd"] = "كلمة المرور غير صحيحة.", ["ErrBlocked"] = "هذا الجهاز محظور.",
        ["ErrDenied"] = "رُفض الدخول.", ["ErrNoSession"] = "لم تُفتح الجلسة.",
        ["ErrRelayTimeout"] = "انتهت مهلة الاتصال بالمُرحّل.",
        ["ErrDropped"] = "انقطع الاتصال.", ["ErrUnexpected"] = "رد غير متوقع من الجهاز.",
        ["ErrRelayDrop"] = "انقطع الاتصال بالمُرحّل.", ["ErrRelayJunk"] = "رد غير مفهوم من المُرحّل.",

        ["UpdChecking"] = "جارٍ فحص سيرفر التحديثات…",
        ["UpdInstallAsk"] = "\n\nهل تريد تثبيته الآن؟ يُغلق البرنامج أثناء التثبيت ثم يعود.",
        ["UpdInstalling"] = "جارٍ تثبيت التحديث…", ["UpdFail"] = "تعذّر تثبيت التحديث.",
        ["UpdOffline"] = "تعذّر الوصول إلى سيرفر التحديثات.",
        ["UpdOfflineCode"] = "تعذّر الوصول إلى سيرفر التحديثات ({0}).",
        ["UpdBad"] = "رد سيرفر التحديثات غير مفهوم.",
        ["UpdNotOurs"] = "ملف التحديث لا يخص VELTARO DESK.",
        ["UpdCurrent"] = "النسخة {0} هي الأحدث.",
        ["UpdAvailable"] = "يتوفر الإصدار {0}.",
        ["UpdHttps"] = "رابط التحديث يجب أن يبدأ بـ https.",
        ["UpdHost"] = "رابط التحديث خارج نطاق VELTARO.",
        ["UpdDownload"] = "تعذّر تنزيل التحديث ({0}).",
        ["UpdNotSetup"] = "ملف التحديث الذي وصل ليس برنامج تثبيت.",
        ["UpdLaunch"] = "تعذّر تشغيل برنامج التثبيت.",
        ["UpdProgress"] = "جارٍ تنزيل التحديث… {0}%",
        ["UpdProgressUnknown"] = "جارٍ تنزيل التحديث…",
        ["StartupFail"] = "تعذّر فتح بدء التشغيل.",
        ["FileMissing"] = "الملف غير موجود.", ["FileBig"] = "الملف أكبر من 200 م.ب.",
        ["ControlledBy"] = "يتم التحكم بهذا الجهاز من {0}",
        ["LanPeer"] = "شبكة محلية", ["InternetPeer"] = "عبر الإنترنت",
    };

    /// <summary>
    /// English table, matched to the Arabic one by key. Any key left out here shows its Arabic text
    /// through the indexer fallback rather than the key name. UpdInstallAsk starts with two line
    /// breaks, so when it is joined after another message it appears as a separate paragraph.
    /// </summary>
    static readonly Dictionary<String, String> En = new()
    {
        ["Settings"] = "Settings", ["SettingsHint"] = "Saved on this computer and applied after you save.",
        ["Save"] = "Save", ["Cancel"] = "Cancel",
        ["NavDevice"] = "This computer", ["NavRemote"] = "Remote connection", ["NavAccess"] = "Permissions", ["NavUpdates"] = "Updates",
        ["DeviceHint"] = "The name the other side sees when connecting.", ["DeviceName"] = "Computer name",
        ["DeviceIdLabel"] = "This computer", ["ActivityName"] = "Connection activity",
        ["DevicePasswordHint"] = "Password for this device. Leave it empty to keep an automatic password that changes after each session.",
        ["Startup"] = "Start VELTARO DESK with Windows", ["Language"] = "Language",
        ["RemoteHint"] = "This password is for connecting without asking while the program is running.",
        ["RemoteAllow"] = "Allow connection without asking",
        ["NavSession"] = "Session", ["LinkMode"] = "Connection quality",
        ["LinkEco"] = "Eco — weak internet", ["LinkBalanced"] = "Balanced", ["LinkBest"] = "Best quality",
        ["SessionAudio"] = "Session audio",
        ["RecordIn"] = "Record incoming sessions", ["RecordOut"] = "Record outgoing sessions",
        ["RecordPath"] = "Recordings folder", ["RecordBrowse"] = "Browse",
        ["ShowStatus"] = "Show internet connection status",
        ["PrivacyHint"] = "Camera and microphone stay off and are not captured in secret. Turning them on only saves your choice until you ask for them during a session.",
        ["AllowCamera"] = "Allow the camera manually", ["AllowMic"] = "Allow the microphone manually",
        ["CompanyAbout"] = "VELTARO builds work tools for offices. VELTARO DESK connects this computer to another with a visible consent and a password.",
        ["UpdPause"] = "Pause", ["UpdResume"] = "Resume", ["UpdStop"] = "Stop",
        ["Password"] = "Password",
        ["AccessTitle"] = "What the other side can do",
        ["AccessHint"] = "Applies to everyone who connects to this computer.",
        ["AccessView"] = "View only", ["AccessControl"] = "Control",
        ["AccessFiles"] = "Control and file transfer",
        ["CheckUpdates"] = "Check for updates",
        ["VersionLine"] = "Version {0}",
        ["ConnectTo"] = "Connect to a computer",
        ["ConnectAsk"] = "Device ID or IP address",
        ["DeviceNumberTip"] = "Computer number",
        ["PasswordTip"] = "Password",
        ["Connect"] = "Connect",
        ["Connecting"] = "Connecting",
        ["AskTitle"] = "Permission request",
        ["AskConnecting"] = "Connecting to the other screen",
        ["AskWaiting"] = "Waiting for the other screen to allow access",
        ["AskBadPwd"] = "Wrong password. Waiting for the other screen to allow access",
        ["AskChecking"] = "Checking the password",
        ["AskVerify"] = "Verify",
        ["AskIncomingHint"] = "The requester can also enter the password to skip waiting.",
        ["ErrNeedIp"] = "Device not found. Over the internet enter the device ID and keep the program online.",
        ["ErrUnreachable"] = "Could not reach the device. Check the ID or IP and that the program is open there.",
        ["NetUp"] = "Internet connected", ["NetWeak"] = "Internet unstable", ["NetDown"] = "Internet disconnected",
        ["Show"] = "Show", ["Hide"] = "Hide", ["Revert"] = "Revert", ["Copy"] = "Copy",
        ["ActivitySub"] = "Outgoing and incoming in this period",
        ["PeriodToday"] = "Today", ["Period7"] = "Last 7 days", ["Period30"] = "Last 30 days", ["PeriodTotal"] = "Period total",
        ["ConnectionWord"] = "Connections", ["Outgoing"] = "Outgoing", ["Incoming"] = "Incoming",
        ["LiveReady"] = "Ready to receive a connection", ["LiveStopped"] = "Receiving connections is off",
        ["LiveWeak"] = "Connecting to the internet…", ["LiveUnreachable"] = "No internet connection",
        ["ActivityToday"] = "Connection activity — today",
        ["Activity7"] = "Connection activity — last 7 days",
        ["Activity30"] = "Connection activity — last 30 days",
        ["Recent"] = "Recent connections",
        ["RecentEmpty"] = "No connections yet.",
        ["IncomingTag"] = "Incoming", ["DeviceFallback"] = "Computer",
        ["RecentDelete"] = "Delete", ["RecentBlock"] = "Block", ["RecentUnblock"] = "Unblock", ["RecentRename"] = "Rename",
        ["RecentTrust"] = "Connect without asking", ["RecentUntrust"] = "Ask before connecting",
        ["RecentFavorite"] = "Add to favorites", ["RecentUnfavorite"] = "Remove from favorites",
        ["RecentRenameTitle"] = "Name shown on this card",
        ["RecentDeleteAsk"] = "Remove this device from recent connections?",
        ["RecentAllowAsk"] = "{0} wants to connect. Allow it?",
        ["TodayAt"] = "Today {0}", ["YesterdayAt"] = "Yesterday {0}",
        ["ZoomTitle"] = "Screen size",
        ["Zoom50"] = "50% — Very compact", ["Zoom75"] = "75% — Compact", ["Zoom85"] = "85% — Small screens", ["Zoom100"] = "100% — Normal",
        ["Zoom115"] = "115% — Large", ["Zoom130"] = "130% — Larger",
        ["Theme"] = "Appearance",
        ["ThemeGray"] = "Black and gray — default", ["ThemeGold"] = "Black and gold",
        ["ThemeDamascus"] = "Gold and Damascene green", ["ThemeDark"] = "Dark blue", ["ThemeLight"] = "Light",
        ["End"] = "End", ["Tools"] = "Tools",
        ["Chat"] = "Chat", ["Keyboard"] = "Keyboard", ["Clipboard"] = "Clipboard",
        ["File"] = "File", ["Fullscreen"] = "Full screen",
        ["Send"] = "Send", ["SendKeysTip"] = "Sends this text to the remote computer",
        ["Session"] = "Session", ["SessionOn"] = "Connected · {0}",
        ["SplashCheck"] = "Checking the connection", ["SplashPrep"] = "Preparing this computer", ["SplashReady"] = "Ready",
        ["SettingsTip"] = "Settings", ["MinTip"] = "Minimize", ["MaxTip"] = "Maximize", ["CloseTip"] = "Close",
        ["ChatFrom"] = "Message from the other side: {0}", ["ChatOther"] = "Other side: {0}", ["ChatYou"] = "You: {0}",
        ["CopiedId"] = "Number copied.", ["CopiedPwd"] = "Password copied.", ["CopyFail"] = "Could not copy.",
        ["SessionEnded"] = "The session ended.", ["SettingsSaved"] = "Settings saved.",
        ["PwdShort"] = "The password must be at least 6 characters.", ["PwdSaved"] = "Password saved.",
        ["PwdReverted"] = "The automatic password is back.",
        ["ClipSent"] = "Clipboard text sent.",
        ["FileSent"] = "File sent.", ["FileSendTitle"] = "Send a file",
        ["CloseWarn"] = "Closing the program stops incoming connections and ends the session if one is open.\nClose now?",
        ["Yes"] = "Yes", ["No"] = "No", ["Ok"] = "OK",
        ["AlreadyRunning"] = "VELTARO DESK is already running.",
        ["RemotePwdShort"] = "The remote sign-in password must be at least 6 characters.",
        ["FileAsk"] = "Receive a file?", ["FileBody"] = "{0}\n{1} KB\nSaved in Downloads / VELTARO DESK",
        ["Accept"] = "Receive", ["Decline"] = "Decline",
        ["Open"] = "Open", ["Exit"] = "Exit",

        ["ErrId"] = "The computer number is 9 digits.", ["ErrPwd"] = "Enter the password.",
        ["ErrSelf"] = "This is this computer’s number.",
        ["ErrNoRelay"] = "That computer is not on this network, and the relay address is empty.",
        ["ErrRejected"] = "The computer did not accept the connection.",
        ["ErrOffline"] = "The device is not online through the relay. Open the program there and check the network.",
        ["ErrBusy"] = "The computer is in another session.",
        ["ErrRelayBad"] = "The relay reply was not understood.",
        ["ErrBadPwd"] = "The password is wrong.", ["ErrBlocked"] = "This device is blocked.",
        ["ErrDenied"] = "The connection was refused.", ["ErrNoSession"] = "The session was not opened.",
        ["ErrRelayTimeout"] = "The relay connection timed out.",
        ["ErrDropped"] = "The connection dropped.", ["ErrUnexpected"] = "Unexpected reply from the computer.",
        ["ErrRelayDrop"] = "The relay connection dropped.", ["ErrRelayJunk"] = "The relay reply was not understood.",

        ["UpdChecking"] = "Checking the update server…",
        ["UpdInstallAsk"] = "\n\nInstall it now? The program closes during setup, then opens again.",
        ["UpdInstalling"] = "Installing the update…", ["UpdFail"] = "The update could not be installed.",
        ["UpdOffline"] = "The update server could not be reached.",
        ["UpdOfflineCode"] = "The update server could not be reached ({0}).",
        ["UpdBad"] = "The update server reply was not understood.",
        ["UpdNotOurs"] = "The update file is not for VELTARO DESK.",
        ["UpdCurrent"] = "Version {0} is the latest.",
        ["UpdAvailable"] = "Version {0} is available.",
        ["UpdHttps"] = "The update link must start with https.",
        ["UpdHost"] = "The update link is outside VELTARO.",
        ["UpdDownload"] = "The update could not be downloaded ({0}).",
        ["UpdNotSetup"] = "The downloaded file is not an installer.",
        ["UpdLaunch"] = "The installer could not be started.",
        ["UpdProgress"] = "Downloading the update… {0}%",
        ["UpdProgressUnknown"] = "Downloading the update…",
        ["StartupFail"] = "Windows startup could not be opened.",
        ["FileMissing"] = "The file was not found.", ["FileBig"] = "The file is larger than 200 MB.",
        ["ControlledBy"] = "This computer is being controlled by {0}",
        ["LanPeer"] = "Local network", ["InternetPeer"] = "Over the internet",
    };

    /// <summary>
    /// Turkish table, looked up by the same keys. A placeholder's position inside the text may
    /// differ from the other languages as long as its number stays the same. UpdProgress here reads
    /// %{0} instead of {0}%, and Format still fills it from the same argument.
    /// </summary>
    static readonly Dictionary<String, String> Tr = new()
    {
        ["Settings"] = "Ayarlar", ["SettingsHint"] = "Bu bilgisayara kaydedilir ve kaydettikten sonra uygulanır.",
        ["Save"] = "Kaydet", ["Cancel"] = "İptal",
        ["NavDevice"] = "Bu bilgisayar", ["NavRemote"] = "Uzaktan bağlantı", ["NavAccess"] = "İzinler", ["NavUpdates"] = "Güncellemeler",
        ["DeviceHint"] = "Bağlanan tarafın gördüğü ad.", ["DeviceName"] = "Bilgisayar adı",
        ["DeviceIdLabel"] = "Bu bilgisayar", ["ActivityName"] = "Bağlantı hareketi",
        ["DevicePasswordHint"] = "Bu cihazın parolası. Her oturumdan sonra değişen otomatik parola için boş bırakın.",
        ["Startup"] = "VELTARO DESK Windows ile başlasın", ["Language"] = "Dil",
        ["RemoteHint"] = "Bu parola, program açıkken sormadan bağlantı içindir.",
        ["RemoteAllow"] = "Sormadan bağlantıya izin ver",
        ["NavSession"] = "Oturum", ["LinkMode"] = "Bağlantı kalitesi",
        ["LinkEco"] = "Ekonomik — zayıf internet", ["LinkBalanced"] = "Dengeli", ["LinkBest"] = "En iyi kalite",
        ["SessionAudio"] = "Oturum sesi",
        ["RecordIn"] = "Gelen oturumları kaydet", ["RecordOut"] = "Giden oturumları kaydet",
        ["RecordPath"] = "Kayıt klasörü", ["RecordBrowse"] = "Gözat",
        ["ShowStatus"] = "İnternet durumunu göster",
        ["PrivacyHint"] = "Kamera ve mikrofon kapalıdır ve gizlice alınmaz. Açmak yalnızca seçiminizi saklar.",
        ["AllowCamera"] = "Kameraya elle izin ver", ["AllowMic"] = "Mikrofona elle izin ver",
        ["CompanyAbout"] = "VELTARO ofisler için çalışma araçları yapar. VELTARO DESK bu bilgisayarı görünür onay ve parolayla başka bir cihaza bağlar.",
        ["UpdPause"] = "Duraklat", ["UpdResume"] = "Sürdür", ["UpdStop"] = "Durdur",
        ["Password"] = "Parola",
        ["AccessTitle"] = "Karşı tarafın yapabilecekleri",
        ["AccessHint"] = "Bu bilgisayara bağlanan herkese uygulanır.",
        ["AccessView"] = "Yalnızca izleme", ["AccessControl"] = "Denetim",
        ["AccessFiles"] = "Denetim ve dosya aktarımı",
        ["CheckUpdates"] = "Güncellemeleri denetle",
        ["VersionLine"] = "Sürüm {0}",
        ["ConnectTo"] = "Bir bilgisayara bağlan",
        ["ConnectAsk"] = "Cihaz numarası veya IP",
        ["DeviceNumberTip"] = "Bilgisayar numarası",
        ["PasswordTip"] = "Parola",
        ["Connect"] = "Bağlan",
        ["Connecting"] = "Bağlanıyor",
        ["AskTitle"] = "İzin isteği",
        ["AskConnecting"] = "Diğer ekrana bağlanılıyor",
        ["AskWaiting"] = "Diğer ekranın onaylaması bekleniyor",
        ["AskBadPwd"] = "Parola yanlış. Diğer ekranın onaylaması bekleniyor",
        ["AskChecking"] = "Parola kontrol ediliyor",
        ["AskVerify"] = "Doğrula",
        ["AskIncomingHint"] = "İsteyen taraf parolayı girerek beklemeyi atlayabilir.",
        ["ErrNeedIp"] = "Cihaz bulunamadı. İnternet için cihaz numarasını girin ve programın açık olduğundan emin olun.",
        ["ErrUnreachable"] = "Cihaza ulaşılamadı. Numara veya IP ile programın açık olduğunu kontrol edin.",
        ["NetUp"] = "İnternet bağlı", ["NetWeak"] = "İnternet kararsız", ["NetDown"] = "İnternet kesik",
        ["Show"] = "Göster", ["Hide"] = "Gizle", ["Revert"] = "Geri al", ["Copy"] = "Kopyala",
        ["ActivitySub"] = "Bu dönemdeki giden ve gelen bağlantılar",
        ["PeriodToday"] = "Bugün", ["Period7"] = "Son 7 gün", ["Period30"] = "Son 30 gün", ["PeriodTotal"] = "Dönem toplamı",
        ["ConnectionWord"] = "Bağlantı", ["Outgoing"] = "Giden", ["Incoming"] = "Gelen",
        ["LiveReady"] = "Bağlantı almaya hazır", ["LiveStopped"] = "Bağlantı alma kapalı",
        ["LiveWeak"] = "İnternete bağlanılıyor…", ["LiveUnreachable"] = "İnternet bağlantısı yok",
        ["ActivityToday"] = "Bağlantı hareketi — bugün",
        ["Activity7"] = "Bağlantı hareketi — son 7 gün",
        ["Activity30"] = "Bağlantı hareketi — son 30 gün",
        ["Recent"] = "Son bağlantılar",
        ["RecentEmpty"] = "Henüz bağlantı yok.",
        ["IncomingTag"] = "Gelen", ["DeviceFallback"] = "Bilgisayar",
        ["RecentDelete"] = "Sil", ["RecentBlock"] = "Engelle", ["RecentUnblock"] = "Engeli kaldır", ["RecentRename"] = "Yeniden adlandır",
        ["RecentTrust"] = "Sormadan giriş", ["RecentUntrust"] = "Girişten önce sor",
        ["RecentFavorite"] = "Sık kullanılanlara ekle", ["RecentUnfavorite"] = "Sık kullanılanlardan çıkar",
        ["RecentRenameTitle"] = "Bu kartta görünen ad",
        ["RecentDeleteAsk"] = "Bu cihaz son bağlantılardan silinsin mi?",
        ["RecentAllowAsk"] = "{0} bağlanmak istiyor. İzin verilsin mi?",
        ["TodayAt"] = "Bugün {0}", ["YesterdayAt"] = "Dün {0}",
        ["ZoomTitle"] = "Ekran boyutu",
        ["Zoom50"] = "50% — Çok sıkışık", ["Zoom75"] = "75% — Sıkışık", ["Zoom85"] = "85% — Küçük ekranlar", ["Zoom100"] = "100% — Normal",
        ["Zoom115"] = "115% — Büyük", ["Zoom130"] = "130% — Daha büyük",
        ["Theme"] = "Görünüm",
        ["ThemeGray"] = "Siyah ve gri — varsayılan", ["ThemeGold"] = "Siyah ve altın",
        ["ThemeDamascus"] = "Altın ve Şam yeşili", ["ThemeDark"] = "Koyu mavi", ["ThemeLight"] = "Açık",
        ["End"] = "Bitir", ["Tools"] = "Araçlar",
        ["Chat"] = "Sohbet", ["Keyboard"] = "Klavye", ["Clipboard"] = "Pano",
        ["File"] = "Dosya", ["Fullscreen"] = "Tam ekran",
        ["Send"] = "Gönder", ["SendKeysTip"] = "Bu metin uzak bilgisayara gönderilir",
        ["Session"] = "Oturum", ["SessionOn"] = "Bağlı · {0}",
        ["SplashCheck"] = "Bağlantı denetleniyor", ["SplashPrep"] = "Bilgisayar hazırlanıyor", ["SplashReady"] = "Hazır",
        ["SettingsTip"] = "Ayarlar", ["MinTip"] = "Küçült", ["MaxTip"] = "Büyüt", ["CloseTip"] = "Kapat",
        ["ChatFrom"] = "Karşı taraftan mesaj: {0}", ["ChatOther"] = "Karşı taraf: {0}", ["ChatYou"] = "Siz: {0}",
        ["CopiedId"] = "Numara kopyalandı.", ["CopiedPwd"] = "Parola kopyalandı.", ["CopyFail"] = "Kopyalanamadı.",
        ["SessionEnded"] = "Oturum bitti.", ["SettingsSaved"] = "Ayarlar kaydedildi.",
        ["PwdShort"] = "Parola en az 6 karakter olmalı.", ["PwdSaved"] = "Parola kaydedildi.",
        ["PwdReverted"] = "Otomatik parola geri geldi.",
        ["ClipSent"] = "Pano metni gönderildi.",
        ["FileSent"] = "Dosya gönderildi.", ["FileSendTitle"] = "Dosya gönder",
        ["CloseWarn"] = "Programı kapatmak gelen bağlantıları durdurur ve açık oturumu bitirir.\nKapatılsın mı?",
        ["Yes"] = "Evet", ["No"] = "Hayır", ["Ok"] = "Tamam",
        ["AlreadyRunning"] = "VELTARO DESK zaten çalışıyor.",
        ["RemotePwdShort"] = "Uzaktan giriş parolası en az 6 karakter olmalı.",
        ["FileAsk"] = "Dosya alınsın mı?", ["FileBody"] = "{0}\n{1} KB\nİndirilenler / VELTARO DESK içine kaydedilir",
        ["Accept"] = "Al", ["Decline"] = "Reddet",
        ["Open"] = "Aç", ["Exit"] = "Çıkış",

        ["ErrId"] = "Bilgisayar numarası 9 hanelidir.", ["ErrPwd"] = "Parolayı yazın.",
        ["ErrSelf"] = "Bu, bu bilgisayarın numarası.",
        ["ErrNoRelay"] = "Bilgisayar bu ağda değil ve aktarıcı adresi boş.",
        ["ErrRejected"] = "Bilgisayar bağlantıyı kabul etmedi.",
        ["ErrOffline"] = "Cihaz röle üzerinden çevrimdışı. Orada programı açın ve ağı kontrol edin.",
        ["ErrBusy"] = "Bilgisayar başka bir oturumda.",
        ["ErrRelayBad"] = "Aktarıcı yanıtı anlaşılamadı.",
        ["ErrBadPwd"] = "Parola yanlış.", ["ErrBlocked"] = "Bu cihaz engelli.",
        ["ErrDenied"] = "Bağlantı reddedildi.", ["ErrNoSession"] = "Oturum açılmadı.",
        ["ErrRelayTimeout"] = "Aktarıcı bağlantısı zaman aşımına uğradı.",
        ["ErrDropped"] = "Bağlantı koptu.", ["ErrUnexpected"] = "Bilgisayardan beklenmeyen yanıt.",
        ["ErrRelayDrop"] = "Aktarıcı bağlantısı koptu.", ["ErrRelayJunk"] = "Aktarıcı yanıtı anlaşılamadı.",

        ["UpdChecking"] = "Güncelleme sunucusu denetleniyor…",
        ["UpdInstallAsk"] = "\n\nŞimdi yüklensin mi? Kurulum sırasında program kapanır, sonra yeniden açılır.",
        ["UpdInstalling"] = "Güncelleme yükleniyor…", ["UpdFail"] = "Güncelleme yüklenemedi.",
        ["UpdOffline"] = "Güncelleme sunucusuna ulaşılamadı.",
        ["UpdOfflineCode"] = "Güncelleme sunucusuna ulaşılamadı ({0}).",
        ["UpdBad"] = "Güncelleme sunucusunun yanıtı anlaşılamadı.",
        ["UpdNotOurs"] = "Güncelleme dosyası VELTARO DESK için değil.",
        ["UpdCurrent"] = "Sürüm {0} en güncel sürüm.",
        ["UpdAvailable"] = "Sürüm {0} hazır.",
        ["UpdHttps"] = "Güncelleme bağlantısı https ile başlamalıdır.",
        ["UpdHost"] = "Güncelleme bağlantısı VELTARO dışında.",
        ["UpdDownload"] = "Güncelleme indirilemedi ({0}).",
        ["UpdNotSetup"] = "İnen dosya bir kurulum programı değil.",
        ["UpdLaunch"] = "Kurulum programı başlatılamadı.",
        ["UpdProgress"] = "Güncelleme indiriliyor… %{0}",
        ["UpdProgressUnknown"] = "Güncelleme indiriliyor…",
        ["StartupFail"] = "Windows başlangıcı açılamadı.",
        ["FileMissing"] = "Dosya bulunamadı.", ["FileBig"] = "Dosya 200 MB’den büyük.",
        ["ControlledBy"] = "Bu bilgisayar {0} tarafından denetleniyor",
        ["LanPeer"] = "Yerel ağ", ["InternetPeer"] = "İnternet üzerinden",
    };

    /// <summary>
    /// Maps each code that Set can store to its table. The keys must match the codes Set accepts.
    /// Adding a language needs both a new table here and a new allowed code in Set; otherwise Set
    /// turns that code into ar and the entry is never used. The indexer also uses the ar entry for
    /// its fallback lookup.
    /// </summary>
    static readonly Dictionary<String, Dictionary<String, String>> Packs = new()
    {
        ["ar"] = Ar, ["en"] = En, ["tr"] = Tr,
    };
}
