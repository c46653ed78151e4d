# Template "网页图片": every picture of a web page, or of each album page the page links to.
import re

def check_userinput(text):
    text = text.strip()
    if text == '':
        return 'empty'
    if re.match(r'^https?://[^\s/]+', text, re.I) is None:
        return '请输入以 http:// 或 https:// 开头的网页地址'
    return 'ok'

def _text(html):
    return re.sub(r'\s+', ' ', re.sub(r'<[^>]*>', '', html)).strip()

def get_sets(html, url):
    # A link around a thumbnail that leads to another page is an album; without such links the
    # page itself is the one set.
    sets = []
    for href, inner in re.findall(r'<a\s[^>]*?href\s*=\s*["\']([^"\']+)["\'][^>]*>(.*?)</a>', html, re.I | re.S):
        if re.search(r'<img\s', inner, re.I) is None or re.search(r'\.(jpe?g|png|gif|bmp|webp)([?#].*)?$', href, re.I):
            continue
        alt = re.search(r'\salt\s*=\s*["\']([^"\']*)["\']', inner, re.I)
        name = _text(inner) or (alt.group(1) if alt else '') or href
        if all(s[1] != href for s in sets):
            sets.append((name, href))
    if len(sets) == 0:
        title = re.search(r'<title[^>]*>(.*?)</title>', html, re.I | re.S)
        sets.append((_text(title.group(1)) if title else '', url))
    return ['<se_name>%s</se_name><se_url>%s</se_url>' % s for s in sets]

def get_files(html, url):
    files = []
    pattern = _setting()
    for src in re.findall(r'<img\s[^>]*?src\s*=\s*["\']([^"\']+)["\']', html, re.I):
        if src not in files and re.search(pattern, src, re.I):
            files.append(src)
    return ['<fe_url>%s</fe_url>' % src for src in files]

# The template's private setting (the link "图片过滤"): a regular expression the picture addresses
# must match, kept in setting.txt beside this script; empty takes every picture.
SETTING_FILE = '{@AppFolder}/Rules/WebPicture/setting.txt'

def _setting():
    from System.IO import File
    return File.ReadAllText(SETTING_FILE).strip() if File.Exists(SETTING_FILE) else ''

def setting(folder):
    import clr
    clr.AddReference('System.Windows.Forms')
    clr.AddReference('System.Drawing')
    from System.Windows.Forms import Form, Label, TextBox, Button, DialogResult, FormBorderStyle, FormStartPosition
    from System.Drawing import Point, Size
    form = Form(Text='图片过滤', ClientSize=Size(384, 112), FormBorderStyle=FormBorderStyle.FixedDialog, MaximizeBox=False, MinimizeBox=False, StartPosition=FormStartPosition.CenterParent)
    form.Controls.Add(Label(Text='只下载地址符合以下正则表达式的图片（留空为全部）：', Location=Point(12, 12), Size=Size(360, 18)))
    tbxPattern = TextBox(Name='tbxPattern', Text=_setting(), Location=Point(12, 36), Size=Size(360, 21))
    form.Controls.Add(tbxPattern)
    btnOK = Button(Text='确定', DialogResult=DialogResult.OK, Location=Point(216, 72), Size=Size(75, 28))
    btnCancel = Button(Text='取消', DialogResult=DialogResult.Cancel, Location=Point(297, 72), Size=Size(75, 28))
    form.Controls.Add(btnOK)
    form.Controls.Add(btnCancel)
    form.AcceptButton = btnOK
    form.CancelButton = btnCancel
    if form.ShowDialog() == DialogResult.OK:
        from System.IO import File
        File.WriteAllText(SETTING_FILE, tbxPattern.Text)
