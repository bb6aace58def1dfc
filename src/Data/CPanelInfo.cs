using System;

namespace DRADEVIO.OpenApiSDKv3.Inner.Data {
    /// <summary>
    /// COMコンポーネントの表示言語と一致
    /// </summary>
    [Serializable]
    public enum EnumComPanelLanguage
    {
        /// <summary>
        /// The numbers must match the display languages of the COM component. Renumbering or
        /// reordering members would change which language a stored or sent value selects.
        /// </summary>
        Ja = 0,     //!< 日本語
        En = 1,     //!< 英語
        De = 2,     //!< ドイツ語
        Fr = 3,     //!< フランス語
        It = 4,   //!< イタリア語
        Nl = 5,   //!< オランダ語
        Es = 6,   //！スペイン語
        Da = 7,   //！デンマーク語
        Cs = 8,	  //!< チェコ語
        Pt = 9,   //!< ポルトガル語
        Sv = 10,   //!< スウェーデン語
        No = 11,   //!< ノルウェー語
        Fi = 12,   //!< フィンランド語
        Hu = 13,   //!< ハンガリー語
        El = 14,   //!< ギリシャ語
        Tr = 15,   //!< トルコ語
        Zh_Tw = 16,   //!< 繁体語
        Zh_Cn = 17,   //!< 簡体語
        Ko = 18,   //!< 韓国語
        Ru = 19,  //!< ロシア語  
        Hr = 20,  //!< クロアチア語
        Uk = 21,  //!< ウクライナ語
        Ro = 22,  //!< ルーマニア語
        Sl = 23,  //!< スロベニア語
        Ar = 24,  //!< アラビア語
        Th = 25,  //!< タイ語
        Ms = 26,  //!< マレー語
        Pl = 27,  //!< ポーランド語

        //拡張ロケール
        aa = 28,  //!< アファル語
        ab = 29,  //!< アブハズ語
        af = 30,  //!< アフリカーンス語
        am = 31,  //!< アムハラ語
        /// <summary>
        /// The @ prefix lets the C# keywords as, is and or be used as member names.
        /// </summary>
        @as = 32,  //!< アッサム語
        ay = 33,  //!< アイマラ語
        az = 34,  //!< アゼルバイジャン語
        ba = 35,  //!< バシキール語
        be = 36,  //!< ベラルーシ語
        bg = 37,  //!< ブルガリア語
        bh = 38,  //!< ビハール語
        bi = 39,  //!< ビスラマ語
        bn = 40,  //!< ベンガル語、バングラ語
        bo = 41,  //!< チベット語
        br = 42,  //!< ブルトン語
        ca = 43,  //!< カタロニア語
        co = 44,  //!< コルシカ語
        cy = 45,  //!< ウェールズ語
        dz = 46,  //!< ブータン語
        eo = 47,  //!< エスペラント語
        et = 48,  //!< エストニア語
        eu = 49,  //!< バスクのゲール語
        fa = 50,  //!< ペルシア語
        fj = 51,  //!< フィジー語
        fo = 52,  //!< フェーロー語
        fy = 53,  //!< フリジア語
        ga = 54,  //!< (Eire) アイルランド語
        gd = 55,  //!< (Scots) ゲール語
        gl = 56,  //!< ガリシア語
        gn = 57,  //!< グアラニー語
        gu = 58,  //!< グジャラート語
        ha = 59,  //!< ハウサ族
        he = 60,  //!< ヘブライ語
        hi = 61,  //!< ヒンディー語
        hy = 62,  //!< アルメニア語
        ia = 63,  //!< インターリングア
        id = 64,  //!< インドネシア語
        ie = 65,  //!< インターリンガル語 (Interlingue)
        ik = 66,  //!< イヌピアック語
        @is = 67,  //!< アイスランド語
        iu = 68,  //!< イヌクトゥクティトット語(Inuktitut)
        jw = 69,  //!< ジャワ語
        ka = 70,  //!< グルジア語
        kk = 71,  //!< カザフスタン語
        kl = 72,  //!< グリーンランド語
        km = 73,  //!< カンボジア語、クメール語
        kn = 74,  //!< カンナダ語
        ks = 75,  //!< カシミール語
        ku = 76,  //!< クルド語
        ky = 77,  //!< キルギス語
        la = 78,  //!< ラテン語
        ln = 79,  //!< リンガラ語
        lo = 80,  //!< ラオ語
        lt = 81,  //!< リトアニア語
        lv = 82,  //!< ラトビア語、レット語
        mg = 83,  //!< マダガスカル語
        mi = 84,  //!< マオリ語
        mk = 85,  //!< マケドニア語
        ml = 86,  //!< マラヤーラム語
        mn = 87,  //!< モンゴル語
        mo = 88,  //!< モルダビア語
        mr = 89,  //!< マラーティー語
        mt = 90,  //!< マルタ語
        my = 91,  //!< ビルマ語
        na = 92,  //!< ナウル語
        ne = 93,  //!< ネパール語
        oc = 94,  //!< オック語、プロバンス語
        om = 95,  //!< オロモ語（アファンオロモ語）
        or = 96,  //!< オリヤー語
        pa = 97,  //!< パンジャーブ語
        ps = 98,  //!< パシュト（パシュトゥー）語、プーシュトー語
        qu = 99,  //!< ケチュア語
        rm = 100,  //!< (Rhaeto-Romance) レト・ロマン語
        rn = 101,  //!< キルンジ語
        rw = 102,  //!< キニヤワンダ語
        sa = 103,  //!< サンスクリット語
        sd = 104,  //!< シンド語
        sg = 105,  //!< (Sango) サンゴ語
        sh = 106,  //!< セルボ＝クロアチア語
        si = 107,  //!< シンハラ語、（旧）セイロン語
        sk = 108,  //!< スロバキア語
        sm = 109,  //!< サモア語
        sn = 110,  //!< ショナ語
        so = 111,  //!< ソマリ語
        sq = 112,  //!< アルバニア語
        sr = 113,  //!< セルビア語
        ss = 114,  //!< シスワティ語
        st = 115,  //!< ソト語
        su = 116,  //!< スーダン語
        sw = 117,  //!< スワヒリ語
        ta = 118,  //!< タミル語
        te = 119,  //!< テルグ語
        tg = 120,  //!< タジク語
        ti = 121,  //!< ティグリニア語
        tk = 122,  //!< トルクメン語
        tl = 123,  //!< タガログ語、フィリピン語
        tn = 124,  //!< セツワナ語
        to = 125,  //!< トンガ語
        ts = 126,  //!< ツォンガ語
        tt = 127,  //!< タタール語
        tw = 128,  //!< トワイ語
        ug = 129,  //!< ウイグル語
        ur = 130,  //!< ウルドゥー語
        uz = 131,  //!< ウズベク語
        vi = 132,  //!< ベトナム語
        vo = 133,  //!< ボラピュック語（ヴォラピュク）
        wo = 134,  //!< (Wolof) ウォロフ語
        xh = 135,  //!< コーサ語（ホサ語）
        yi = 136,  //!< イディッシュ語
        yo = 137,  //!< ヨルバ語
        za = 138,  //!< ワンチュアン語
        zu = 139,  //!< ズールー語
        Other = 140,//その他 

		/// <summary>
		/// Marks a language that could not be obtained. It is negative so that it stays outside the
		/// 0 to 140 range of real languages.
		/// </summary>
		Unidentified = -1, //!< 取得失敗的なやつ
    };

    //-----------------------------------------------------------
    /// <summary>
    /// 　@ユーザーの種類
    /// </summary>
    //-----------------------------------------------------------
    public enum EnumUserType {
		/// <summary>
		/// These members take implicit values 0 to 5 in declaration order. Inserting a member in
		/// the middle shifts every value after it.
		/// </summary>
		User,		            //!<一般ユーザー
		Admin,		            //!<管理者
		Public,		            //!<パブリック
		BoxAdmin,		        //!<ボックス管理者
		Track,		            //!<部門ユーザー
		Unidentified,	        //!<不明
	};

    [Serializable]
    public struct cControlValueList
    {
      public string Id;
      /// <summary>
      /// ArraySize is stored separately from the array, so a filled structure needs to keep it
      /// equal to Value.Length.
      /// </summary>
      public Int16 ArraySize;
      public string[] Value;
    };

    [Serializable]
    public struct cCustomSetting
    {
      public string Id;
      public cValueListList ValueListList;
    };

    [Serializable]
    public struct cValueListList
    {
      public Int16 ArraySize;
      public cControlValueList[] ValueList;
    };

    [Serializable]
    public struct sCapabilityNotification{
        public string wsdlMajorVer;
        public string wsdlMinorVer;
        public bool IsSSL;
        public int PortNo;
    }

    [Serializable]
    public struct sGetFileInf {
        public string Type;
        public Int16 Major;
        public Int16 Minor;
    }

    [Serializable]
    public struct sGetFileResult {
        public string FileName;
        public string theSignedForm;
    }

    [Serializable]
    public struct sLogin
    {
      /// <summary>
      /// Each value below that has a matching ...Enable flag appears to be used only when that flag
      /// is true. UserName, Password and Language have no such flag.
      /// </summary>
      public Int16 Timeout;
      public string TrackName;
      public bool TrackNameEnable;
      public string TrackPassword;
      public bool TrackPasswordEnable;
      public Int16 ServerIndex;
      public bool ServerIndexEnable;
      public string DirectServerName;
      public bool DirectServerNameEnable;
      public EnumUserType UserType;
      public bool UserTypeEnable;
      public string UserName;
      public string Password;
      public EnumComPanelLanguage Language;
      public cCustomSetting CustomSetting;
    };

    [Serializable]
    public struct sLoginOPData
    {
      public string AuthKey;
      
      /// <summary>
      ///シーケンス番号
      ///</summary>
      public long AuthNo;
    };

    [Serializable]
    public struct sTrackInfo
    {
      public string TrackName;
      public string Password;
    };

}
