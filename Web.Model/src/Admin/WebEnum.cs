using System.ComponentModel;

namespace Web.Model.Admin
{
    /// <summary>
    /// 栏目枚举
    /// </summary>
    public enum CategoryName
    {
        /// <summary>
        /// 内容
        /// </summary>
        [Description("内容")]
        Content = 0,
        /// <summary>
        /// 优化设置
        /// </summary>
        [Description("SEO优化")]
        Seo = 1,
        /// <summary>
        /// 模板设置
        /// </summary>
        [Description("模板")]
        Tem = 2,
        /// <summary>
        /// 模块设置
        /// </summary>
        [Description("模型")]
        Model = 3,
        /// <summary>
        /// 权限设置
        /// </summary>
        [Description("权限")]
        Role = 4,
        /// <summary>
        /// 扩展信息
        /// </summary>
        [Description("扩展属性")]
        Spe = 5,
        /// <summary>
        /// 生成
        /// </summary>
        [Description("自动生成")]
        Create = 6,
        /// <summary>
        /// 显示
        /// </summary>
        [Description("显示")]
        View = 7
    }

    /// <summary>
    /// 栏目类型
    /// </summary>
    public enum ConfigField
    {
        #region 标题信息
        /// <summary>
        /// 基本信息
        /// </summary>
        [Description("基本信息")]
        基本信息 = -100,
        /// <summary>
        /// 栏目内容
        /// </summary>
        [Description("{0}内容")]
        栏目内容 = -101,
        /// <summary>
        /// 网页优化
        /// </summary>
        [Description("网页优化")]
        网页优化 = -102,
        /// <summary>
        /// 模板设置
        /// </summary>
        [Description("模板设置")]
        模板设置 = -103,
        /// <summary>
        /// 模块参数
        /// </summary>
        [Description("模型参数")]
        模型参数 = -104,
        /// <summary>
        /// 权限设置
        /// </summary>
        [Description("权限设置")]
        权限设置 = -105,
        /// <summary>
        /// 扩展设置
        /// </summary>
        [Description("扩展属性")]
        扩展属性 = -106,
        /// <summary>
        /// 生成设置
        /// </summary>
        [Description("自动生成")]
        自动生成 = -107,
        #endregion
        #region 基本信息
        /// <summary>
        /// 栏目名称
        /// </summary>
        [Description("{0}名称")]
        栏目名称 = -1,
        /// <summary>
        /// 栏目配图
        /// </summary>
        [Description("{0}配图")]
        栏目配图 = -2,
        /// <summary>
        /// 栏目图片
        /// </summary>
        [Description("{0}图片")]
        栏目图片 = -3,
        /// <summary>
        /// 导航显示
        /// </summary>
        [Description("导航显示")]
        导航显示 = -4,
        /// <summary>
        /// 工作流
        /// </summary>
        [Description("工作流")]
        工作流 = -5,
        #endregion

        #region 栏目内容
        /// <summary>
        /// 摘要
        /// </summary>
        [Description("摘要")]
        摘要 = -11,
        /// <summary>
        /// 内容
        /// </summary>
        [Description("内容")]
        内容 = -12,
        #endregion

        #region 网页优化
        /// <summary>
        /// META标题
        /// </summary>
        [Description("META Title")]
        METATitle = -21,
        /// <summary>
        /// META关键词
        /// </summary>
        [Description("META Keywords")]
        METAKeywords = -22,
        /// <summary>
        /// META描述
        /// </summary>
        [Description("META Description")]
        METADescription = -23,
        #endregion

        #region 模板设置
        /// <summary>
        /// 栏目站点
        /// </summary>
        [Description("绑定站点")]
        绑定站点 = -31,
        /// <summary>
        /// 列表名称
        /// </summary>
        [Description("{0}模板")]
        栏目模板 = -32,
        /// <summary>
        /// 归档位置
        /// </summary>
        [Description("{0}地址")]
        栏目地址 = -33,
        /// <summary>
        /// 列表模板
        /// </summary>
        [Description("列表模板")]
        列表模板 = -34,
        /// <summary>
        /// 列表地址
        /// </summary>
        [Description("列表地址")]
        列表地址 = -35,
        /// <summary>
        /// 内容页模板
        /// </summary>
        [Description("内容页模板")]
        内容页模板 = -36,
        /// <summary>
        /// 内容页规则
        /// </summary>
        [Description("内容页规则")]
        内容页规则 = -37,
        #endregion
    }
}
